/*
 * Holds message items keyed by int, together with the key currently in use, and sends two kinds of
 * server request. Each request locks the UI mask and shows a loading indicator under its own key,
 * and the matching callback releases both before it checks the result. A body reply fills in the
 * item stored under id_key_Msg and sends OPENMSGBODY. A has-read reply marks that item read and
 * sends FLUSHMSGLISTVIEW. id_key_Msg must already be a key in dict_Msg when either reply arrives.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using LitJson;
using System;
using System.Collections.Generic;

namespace BririBex
{
    internal class RALREVANMsgPController : PureMVC.Patterns.Proxy
    {
        public new const string NAME = "MsgProxy";
        /// <summary>
        /// Set by the mediator's ShowMsgBody before a body request, then replaced by the id
        /// returned in the body reply.
        /// </summary>
        public int id_key_Msg;
        /// <summary>
        /// Both reply handlers read this with the indexer, which throws KeyNotFoundException for a
        /// missing key.
        /// </summary>
        public Dictionary<int, RALREVANMsgItem> dict_Msg = new Dictionary<int, RALREVANMsgItem>();
        
        public RALREVANMsgPController() : base(NAME)
        {
            
        }

        /************************************获取消息数据****************************************/
        public void LoadMsgListData(string msgId)
        {
            List<string> strArray = new List<string>(1);
            strArray.Add(msgId);

            SupportConnect.SendToSupportServer(DataCommand.GET_HALLMESSAGEBODY, strArray,
            OnGetHallMessageBody);

            // The lock and loading keys match the ones OnGetHallMessageBody releases.
            SSWYUIMask.Instance.Lock(RALREVANMsgMController.NAME + "LoadMsgListDataBody", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(RALREVANMsgMController.NAME + "LoadMsgListDataBody");
        }

        public void OnGetHallMessageBody(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock(RALREVANMsgMController.NAME + "LoadMsgListDataBody");
            SSWYUILoading.Instance.Hide(RALREVANMsgMController.NAME + "LoadMsgListDataBody");

            // A result of '0' releases the UI and returns without touching dict_Msg.
            if (result == '0')
            {
                return;
            }
            else
            {
                // Fields 1, 2, 3 and 5 of the comma-separated reply are used, and fewer than six
                // fields throws. For example, "a,7,T,t,b,B" gives Id 7, title "T", time "t" and
                // body "B".
                string[] strArray = msg.Split(',');
                RALREVANMsgItem msgItem = dict_Msg[id_key_Msg];
                msgItem.Id = Int32.Parse(strArray[1]);
                msgItem.MsgTitle = strArray[2];
                msgItem.MsgTime = strArray[3];
                string temp = strArray[5];
                msgItem.MsgBody = temp;
                // Later lookups, including OnGetHallMessageHasRead, use this returned id as the
                // dict_Msg key.
                id_key_Msg = msgItem.Id;
                msgItem.Iread = 1;
                GameFacade.Instance.SendNotification(RALREVANMsgMController.OPENMSGBODY, id_key_Msg);
            }
        }
        /**********************已读消息*******************************/
        public void SendMsgHasRead(string msgid)
        {
            List<string> strArray = new List<string>();
            strArray.Add(msgid);

            SupportConnect.SendToSupportServer(DataCommand.GET_HALLMESSAGE_HASREAD, strArray,
            OnGetHallMessageHasRead);
            SSWYUIMask.Instance.Lock(RALREVANMsgMController.NAME + "SendMsgHasRead", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(RALREVANMsgMController.NAME + "SendMsgHasRead");
        }

        public void OnGetHallMessageHasRead(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock(RALREVANMsgMController.NAME + "SendMsgHasRead");
            SSWYUILoading.Instance.Hide(RALREVANMsgMController.NAME + "SendMsgHasRead");

            if (result == '0')
            {
                // Shows an alert titled with the text registered under ID "260008", using the
                // server message as its body.
                popAlertMessage(RALREVANTextManager.Instance.GetByID("260008"), msg);
                return;
            }
            else
            {
                string[] strArray = msg.Split(',');
                // The item is marked read, and id_key_Msg is sent as the body the mediator casts
                // to int.
                RALREVANMsgItem msgItem = dict_Msg[id_key_Msg];
                msgItem.Iread = 1;
                GameFacade.Instance.SendNotification(RALREVANMsgMController.FLUSHMSGLISTVIEW, id_key_Msg);
            }
        }
        /// <summary>
        /// Sends a public alert notification carrying the title and info as a RALREVANAlertInfo.
        /// </summary>
        public void popAlertMessage(string title, string info)
        {
            SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(title, info));
        } 
    }  
}
