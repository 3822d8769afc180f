/*
 * Sends task requests to the support server and turns the replies into notifications. GetTaskList
 * and RefreshTask send the same GETTASKLIST request with the game id, both answered by OnGetTask;
 * Receive sends GIVEAWARDFORTASK, answered by GetRewards. Each request locks the mask and shows
 * loading under NAME, and each reply releases both under the same key before looking at the
 * result.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Patterns;
using System.Collections.Generic;

namespace BririBex
{
    public class RALREVANTaskPController : Proxy
    {
        public new const string NAME = "TaskProxy";
        /// <summary>
        /// Static, so it is shared across instances and set from outside; it is never reset in this
        /// class.
        /// </summary>
        public static bool isTask = false;
        public RALREVANTaskPController() : base(NAME) { }

        //向服务器获取任务列表
        public void GetTaskList()
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);

            List<string> data = new List<string>(1);
            data.Add(GlobalVar.GAME_ID);

            SupportConnect.SendToSupportServer(DataCommand.GETTASKLIST, data, OnGetTask);
        }

        //返回获取任务列表请求   
        public void OnGetTask(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);

            // Only '1' and '0' are acted on; any other result character just releases the mask and
            // loading.
            if (result == '1')
            {
                List<TaskItem> item;
                // The list is read from TaskList, not parsed from msg.
                item = TaskList.GetTaskList(0);

                // SHOW goes before INITUI so the view exists, or is being built, before the list
                // is handed to it.
                SendNotification(RALREVANTaskMController.SHOW);

                SendNotification("FriendLobbyMediatorsend pup msg count");

                SendNotification(RALREVANTaskMController.INITUI, item);
            }
            if (result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }

        }
        private void OpenToMall()
        {

        }

        //领取任务请求
        public void Receive(string taskid)
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            List<string> data = new List<string>(1);
            data.Add(taskid);
            SupportConnect.SendToSupportServer(DataCommand.GIVEAWARDFORTASK, data, GetRewards);
        }

        //返回领取任务请求
        public void GetRewards(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);

            if (result == '0')
            {
                //失败
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            if (result == '1')
            {
                //成功
                SendNotification("update role info");
                // The role update is sent first; the success alert carries a button whose callback
                // is RefreshTask, which reloads the list.
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg, RALREVANTextManager.Instance.GetByID("260005"), RefreshTask));
            }
        }

        private void JumpToFlicking(string qrcode)
        {
            SendNotification(RALREVANTaskMController.DESTROY);
            isTask = true;
            RALREVANFlickingPController flickController = GameFacade.Instance.RetrieveProxy("FlickingProxy") as RALREVANFlickingPController;
            flickController.Send_QRCODE(qrcode);
        }

        public void RefreshTask()
        {
            // Same request as GetTaskList, so its reply also goes through OnGetTask and sends SHOW
            // again.
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);

            List<string> data = new List<string>(1);
            data.Add(GlobalVar.GAME_ID);

            SupportConnect.SendToSupportServer(DataCommand.GETTASKLIST, data, OnGetTask);
        }
    }
}
