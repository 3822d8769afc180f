/*
 * A PureMVC proxy that asks a support server for the player's feedback list, saves new feedback
 * with or without an image, and passes the results to mediators as notifications. Each request
 * locks the UI mask and shows loading under NAME, and a callback or SuccessAndjumpPage later
 * releases them. Replies arrive as a char code plus a message string; on the image upload path '1'
 * reports progress and '2' completion. The parsed list is kept in the static _feebback, shared by
 * every instance.
 */
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// 问题反馈代理类
    /// </summary>
    public class SSWYQAPController : PureMVC.Patterns.Proxy 
    {
        /// <summary>
        /// 是否回复反馈
        /// </summary>
        public static bool toReply = false;
        
        /// <summary>
        /// Serves both as the proxy's registration name and as the key passed to every Lock,
        /// UnLock, Show and Hide call here.
        /// </summary>
        public static  string NAME = "QAProxy";

        /// <summary>
        /// Holds the most recently parsed feedback list; each successful fetch replaces it
        /// wholesale.
        /// </summary>
        public static   List<String> _feebback = new  List<String>();
         #region 构造函数
         //构造
        public SSWYQAPController()
            : base(NAME)
        {

        }
        #endregion

        /// <summary>
        /// 发送回访信息
        /// </summary>
        /// <param name="b">Bool.</param>
        public void Send_FeedBack_Reco_Message(bool b){
            // The flag is static and is only written here, so it keeps this value after the reply
            // arrives.
            toReply = b;
			// Lock and loading are keyed by NAME; each Lock here needs a matching
			// UnLock(NAME) in the callback.
			SSWYUIMask.Instance.Lock(NAME,MaskDepthEnum.LockDepth);
			SSWYUILoading.Instance.Show(NAME);
            SupportConnect.SendToSupportServer(DataCommand.MSG_GET_FEEDBACK_DATA_REQ, null, InitFeedBack_callBack);
        }
        /// <summary>
        /// Unlike ReFeebData_callback, a success here also shows the QA screen before sending the
        /// list, and a failure uses a different alert notification name. Any code other than '0' or
        /// '1' only releases the lock.
        /// </summary>
        public void InitFeedBack_callBack(char re_result, string msg)
		{
			SSWYUIMask.Instance.UnLock(NAME);
			SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1')
            {
                _feebback = ParsingData(msg);
                SendNotification("QAMediatorShowUI");
                SendNotification("QAMediatorQAListInitData", _feebback);
            }
            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
		}

        /// <summary>
        /// With an image path tt, its bytes go to SetUploadData together with msg and imagetype,
        /// and the save request itself then carries no payload. Without tt, msg alone is sent as a
        /// one-element list.
        /// </summary>
        public void Send_FeedBack_Save_Message(string tt, string msg, string imagetype)
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            if (tt != null)
            {
                // tt is handed to WWW, so it has to be a URL form WWW accepts, such as a file URL
                // for a local image.
                WWW www = new WWW(tt);
                byte[] bytess = www.bytes;
                var result = ElteNo.CBase.SupportClient.SetUploadData("http://m.feedback-host.example/feedback/feedback_save.asp", msg, imagetype, bytess);
                // The save request is only sent when SetUploadData returns null; for any other
                // result the screen lock and loading indicator set above are released.
                if (result == null)
                {
                    SupportConnect.SendToSupportServer(DataCommand.MSG_FEEDBACK_SAVE_REQ, null, FeedImageBack_callback);
                }
                else
                {
                    SSWYUIMask.Instance.UnLock(NAME);
                    SSWYUILoading.Instance.Hide(NAME);
                }
            }
            else
            {
                List<string> info = new List<string>();
                info.Add(msg);
                SupportConnect.SendToSupportServer(DataCommand.MSG_FEEDBACK_SAVE_REQ, info, FeedBack_callback);
            }
        }

        /// <summary>
        /// This callback unlocks the screen only for code '0': code '1' is upload progress and can
        /// arrive many times, and code '2' unlocks through SuccessAndjumpPage once the alert button
        /// runs it.
        /// </summary>
        public void FeedImageBack_callback(char re_result, string msg)
        {
            switch (re_result)
            {
                case '0':
                    SSWYUIMask.Instance.UnLock(NAME);
                    SSWYUILoading.Instance.Hide(NAME);
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
                    break;
                case '1':
                    SendNotification("QAMediatorShowProgress", msg);
                    break;
                case '2':
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg,RALREVANTextManager.Instance.GetByID("260005"),SuccessAndjumpPage,false));
                    break;

	        }         
        }



		/// <summary>
		/// For a text-only save, the lock is released first. A '1' then shows a success alert whose
		/// button runs SuccessAndjumpPage to refresh the list, and a '0' shows the server's
		/// message.
		/// </summary>
		public void FeedBack_callback(char re_result, string msg)
		{	
			SSWYUIMask.Instance.UnLock(NAME);
			SSWYUILoading.Instance.Hide(NAME);
            switch (re_result)
            {
                case '0':
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
                    break;
                case '1':
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("190010"),RALREVANTextManager.Instance.GetByID("260005"), SuccessAndjumpPage, false));
                    break;
            }
		}

        /// <summary>
        /// Runs from a success alert button. It releases the NAME lock, then Get_Feebback takes a
        /// fresh one that ReFeebData_callback releases when the reloaded list arrives.
        /// </summary>
        public void SuccessAndjumpPage()
        {
			SSWYUIMask.Instance.UnLock(NAME);
			SSWYUILoading.Instance.Hide(NAME);
            Get_Feebback();
           SendNotification("QAMediatorUpload image successful");
        }

        public void FeedBack_NoIgcallback(char re_result, string msg)
        {
            switch (re_result)
            {
                case '0':
                    break;
                case '1':
                    break;
            }
        } 

        /// <summary>
        /// 取消图片上传
        /// </summary>
        public void Send_CancelFeedBackUpload_Message()
        {
            // Cancelling goes straight to the support client and then notifies the mediator; the
            // NAME lock and loading indicator are not touched here.
            ElteNo.CBase.SupportClient.CancelFeedBackUpload();
            SendNotification("QAMediatorCancelUpload");
        }

        public void Get_Feebback()
        {
			SSWYUIMask.Instance.Lock(NAME,MaskDepthEnum.LockDepth);
			SSWYUILoading.Instance.Show(NAME);
            SupportConnect.SendToSupportServer(DataCommand.MSG_GET_FEEDBACK_DATA_REQ, null, ReFeebData_callback);
        }

        /// <summary>
        /// On '0' the return and on '1' the break both end the method; only '1' replaces _feebback.
        /// </summary>
        public void ReFeebData_callback(char re_result, string msg)
        {
			SSWYUIMask.Instance.UnLock(NAME);
			SSWYUILoading.Instance.Hide(NAME);
            switch (re_result)
            {
                case '0':
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
                    return;
                case '1':
                    _feebback = ParsingData(msg);
                    SendNotification("QAMediatorQAListInitData", _feebback);
                    break;
            }
        }

        /// <summary>
        /// Splits the reply on ';' and keeps empty entries, so "a;b;" yields ["a","b",""]. A reply
        /// of exactly "-" means there is no feedback and yields an empty list.
        /// </summary>
        List<string> ParsingData(string data)
        {
            List<String> allData = new List<string>();
            if (data == "-") return allData;
            var temp = data.Split(';');
            for (int i = 0; i < temp.Length; i++)
            {
                allData.Add(temp[i]);
            }
            return allData;
        }
    }
}
