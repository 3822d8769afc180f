/*
 * Drives the returning-user feature against the support server, sending every request with the
 * same command, SCMD_USER_BACK, and letting the first list entry choose the operation. Each public
 * Request method puts up a loading indicator and locks a mask under its own key, then sends the
 * request. Its paired private Response callback releases that key, then either shows an alert on
 * failure or notifies the recall mediator on success. Separate keys let the status, rank, award
 * and referrer requests lock and unlock independently of one another. The status reply also waits
 * for the mediator to finish loading its resources before telling it to show.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Patterns;
using System.Collections.Generic;


namespace BririBex
{
    public class RALREVANUserRecallPController : Proxy
    {
        public new const string NAME = "UserRecallProxy";

        private string LockKey;
        private string recallListLockKey;
        private string getAwardKey;
        private string getAwardOldUserBackKey;

        /// <summary>
        /// Kept between ResponseUserRecall and UserRecallComplete so the load-finished handler is
        /// removed from the same mediator it was added to.
        /// </summary>
        private RALREVANUserRecallMController userRecallMediator;

        public RALREVANUserRecallPController() : base(NAME)
        {
            LockKey = "UserRecall";
            recallListLockKey = "recalllist";
            getAwardKey = "getAwardKey";
            getAwardOldUserBackKey = "getAwardOldUserBackKey";
        }

        /// <summary>
        /// 请求老用户回归设定
        /// 请求类型的枚举定义
        //USER_BACK_STATUS = 0,
        //USER_BACK_USER = 1,
        //USER_BACK_COUNT = 2,
        //USER_BACK_DESC = 3,
        //USER_BACK_RANK = 5, 
        //USER_BACK_GET_AWARD = 6,
        /// </summary>
        public void RequestShowUserRecall()
        {
            SSWYUILoading.Instance.Show(LockKey);

            SSWYUIMask.Instance.Lock(LockKey, MaskDepthEnum.LockDepth);

            List<string> contentList = new List<string>();
            // The single entry "0" asks for the feature's settings; no other parameters are sent
            // with it.
            contentList.Add("0");

            SupportConnect.SendToSupportServer(DataCommand.SCMD_USER_BACK, contentList, ResponseUserRecall);
        }

        /// <summary>
        /// result='0' cont-错误原因
        /// result='1'   cont: 0. "1", 有设定获取开关   ;  其他:“0”关闭
        ///       //cont: string 格式
        ///       //[0]: "1" 请求开启时间段限制标志
        ///       //[1]: 请求起始时间
        ///       //[2]: 请求终止时间
        ///       //[3]: "1"请求开启倒计时标志
        ///       //[4]:请求倒计时天数标志
        ///       //[5]:获得好友技游币数量
        ///       //[6]:分享好友技能获取好友技游币比例
        ///       //[7]:分享朋友技游币数量比例
        /// </summary>
        /// <param name="result"></param>
        /// <param name="msg"></param>
        private void ResponseUserRecall(char result, string msg)
        {
            // Releases the lock before looking at the result, so the alert or the mediator's
            // resource loading runs with this key already unlocked.
            SSWYUILoading.Instance.Hide(LockKey);

            SSWYUIMask.Instance.UnLock(LockKey);

            if (result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else
            {
                // Requires a mediator registered as "UserRecallMediator" of this type; otherwise
                // the cast gives null and the subscription on the next line throws.
                userRecallMediator = GameFacade.Instance.RetrieveMediator("UserRecallMediator") as RALREVANUserRecallMController;
                // Subscribes before sending the load notification, so a load that finishes during
                // that send still reaches UserRecallComplete.
                userRecallMediator.loadFinishWithName += UserRecallComplete;
                SendNotification("UserRecallMediatorload");
            }
        }

        /// <summary>
        /// 老用户回归资源加载完成
        /// </summary>
        /// <param name="name">Name.</param>
        private void UserRecallComplete(string name)
        {
            // Unsubscribes first, so each successful status reply leads to exactly one pair of
            // show notifications and repeated requests do not stack handlers on the mediator.
            userRecallMediator.loadFinishWithName -= UserRecallComplete;
            // Two notifications go out in this order: first the generic show, then the
            // recall-specific one.
            SendNotification("UserRecallMediatorshow");
            SendNotification("UserRecallMediatorshow user recall");
        }

        /// <summary>
        /// 请求老用户回归排行榜
        /// 请求类型的枚举定义
        //USER_BACK_STATUS = 0,
        //USER_BACK_USER = 1,
        //USER_BACK_COUNT = 2,
        //USER_BACK_DESC = 3,
        //USER_BACK_RANK = 5, 
        //USER_BACK_GET_AWARD = 6,
        /// result='0' cont-错误原因
        /// result='1'   cont: string 格式传来带wrap的rank信息
        /// </summary>
        public void RequestUserRecallList()
        {
            SSWYUILoading.Instance.Show(recallListLockKey, 109);

            SSWYUIMask.Instance.Lock(recallListLockKey, 108);

            List<string> contentList = new List<string>();
            // "5" selects the rank list; the reply text is forwarded as the list data.
            contentList.Add("5");

            SupportConnect.SendToSupportServer(DataCommand.SCMD_USER_BACK, contentList, ResponseUserRecallList);
        }

        /// <summary>
        /// Same release-then-route pattern as the other callbacks; on success the server's rank
        /// text is passed on unparsed under "UserRecallMediatorshow recall list".
        /// </summary>
        private void ResponseUserRecallList(char result, string msg)
        {
            SSWYUILoading.Instance.Hide(recallListLockKey);

            SSWYUIMask.Instance.UnLock(recallListLockKey);

            if (result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else
            {
                SendNotification("UserRecallMediatorshow recall list", msg);
            }
        }

        /// <summary>
        /// 请求领取回归礼包
        /// 请求类型的枚举定义
        //USER_BACK_STATUS = 0,
        //USER_BACK_USER = 1,
        //USER_BACK_COUNT = 2,
        //USER_BACK_DESC = 3,
        //USER_BACK_RANK = 5, 
        //USER_BACK_GET_AWARD = 6,
        /// </summary>
        public void RequestGetAward(string awardVal)
        {
            SSWYUILoading.Instance.Show(getAwardKey, 109);

            SSWYUIMask.Instance.Lock(getAwardKey, 108);

            List<string> contentList = new List<string>();
            // awardVal becomes the whole request list, so the caller supplies the entry the server
            // reads as the operation code; nothing else is added here.
            contentList.Add(awardVal);

            SupportConnect.SendToSupportServer(DataCommand.SCMD_USER_BACK, contentList, ResponseGetAward);
        }

        /// <summary>
        /// result='0' cont-错误原因
        ///       result='1‘——successful
        /// </summary>
        /// <param name="result"></param>
        /// <param name="msg"></param>
        private void ResponseGetAward(char result, string msg)
        {
            SSWYUILoading.Instance.Hide(getAwardKey);

            SSWYUIMask.Instance.UnLock(getAwardKey);

            if (result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else
            {
                // The success message is forwarded as-is for the mediator to read.
                SendNotification("UserRecallMediatorgetawardsuccess", msg);
            }
        }

        /// <summary>
        /// 老用户回归，填写介绍人姓名奖励
        /// </summary>
        /// <param name="username">介绍人姓名</param>
        public void RequestGetAwardOldUserBack(string username)
        {
            // Uses its own key, distinct from getAwardKey, so this request and RequestGetAward can
            // be pending at once without one reply unlocking the other's mask.
            SSWYUILoading.Instance.Show(getAwardOldUserBackKey, 122);

            SSWYUIMask.Instance.Lock(getAwardOldUserBackKey, 121);

            List<string> contentList = new List<string>();
            // Entry order matters: operation code "6" first, then the referrer's name as the
            // second entry.
            contentList.Add("6");
            contentList.Add(username);

            SupportConnect.SendToSupportServer(DataCommand.SCMD_USER_BACK, contentList, ResponseGetAwardOldUserBack);
        }

        /// <summary>
        /// result='0' cont-错误原因
        ///       result='1‘——successful
        /// </summary>
        /// <param name="result"></param>
        /// <param name="msg"></param>
        private void ResponseGetAwardOldUserBack(char result, string msg)
        {
            SSWYUILoading.Instance.Hide(getAwardOldUserBackKey);

            SSWYUIMask.Instance.UnLock(getAwardOldUserBackKey);

            if (result == '0')
            {
                // On failure the alert is followed by a second notification to dismiss the name
                // input; on success the server message is sent out for the award display instead.
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
                SendNotification("cancle old user back input");
            }
            else
            {
                SendNotification("show old user back award", msg);
            }
        }
    }
}
