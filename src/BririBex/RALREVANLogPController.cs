/*
 * Requests log pages from the support server through SupportConnect and parses the
 * semicolon-separated replies into row objects. A request locks the UI mask and shows the loading
 * indicator under the NAME key, and the matching callback releases both, empties its list, refills
 * it when the result is '1' and then sends a show notification followed by one carrying the list.
 * Recharge replies go to GetLogRechargeMsg_CallBack; every other log type and the item request go
 * to GetSendBackPack_CallBack.
 */
using UnityEngine;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Patterns;

namespace BririBex
{
    /// <summary>
    /// Proxy that asks the support server for log pages and turns the replies into lists for the
    /// log view. rechargelist and backpackloglist are cleared and refilled by the reply handlers.
    /// </summary>
    public class RALREVANLogPController : Proxy
    {
        /// <summary>
        /// Refilled in place by GetLogRechargeMsg_CallBack, and the same instance is sent as the
        /// notification body, so a receiver holding it sees the next reply clear it.
        /// </summary>
        public List<RechargeData> rechargelist = new List<RechargeData>();
        public List<BackPackLogData> backpackloglist = new List<BackPackLogData>();
        /// <summary>
        /// Integer value of the LogType last requested through Send_Log_Reco_Message; the log view
        /// reads it while building item rows.
        /// </summary>
        public static int currentid = 0;
        /// <summary>
        /// Hides Proxy.NAME; it is both the RetrieveProxy registry key and the owner key for the
        /// mask and loading lock/unlock calls, so both sides must use the same string.
        /// </summary>
        public new static string NAME = "LogProxy";
        public static string titel = string.Empty;
        /// <summary>
        /// Set back to 1 by the page-less ReceivesMessageType overload; the paged overload does not
        /// change it.
        /// </summary>
        public static int curpage = 1;

        /// <summary>
        /// The numeric value is sent as the first request parameter; recharge selects the recharge
        /// parser and every other member selects the item-log parser.
        /// </summary>
        public enum LogType : uint
        {
            recharge = 0,
            pangxie = 1,
            bisai = 2,
            dekaronR = 3,
            dekaronG = 4,
        };

        public class RechargeData
        {
            public string ordernumber;
            public string timer;
            public string channel;
            public string amount;
            public string dou;
            public string state;
            public RechargeData()
            {
                this.ordernumber = string.Empty;
                this.timer = string.Empty;
                this.channel = string.Empty;
                this.amount = string.Empty;
                this.dou = string.Empty;
                this.state = string.Empty;
            }
        }

        public class BackPackLogData
        {
            public string PrizeName;
            public string timer;
            public string changes_reason;
            public string changes_num;
            public string remaining;
            public BackPackLogData()
            {
                this.PrizeName = string.Empty;
                this.timer = string.Empty;
                this.changes_reason = string.Empty;
                this.changes_num = string.Empty;
                this.remaining = string.Empty;
            }
        }

        public RALREVANLogPController() : base(NAME)
        {


        }

        /// <summary>
        /// Locks the UI before sending and relies on the reply callback to unlock it. Always asks
        /// for the first page, through the overload that resets curpage.
        /// </summary>
        public void Send_Log_Reco_Message(LogType type)
        {
            SSWYUIMask.Instance.Lock(RALREVANLogPController.NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(RALREVANLogPController.NAME);
            currentid = (int)type;
            ReceivesMessageType(type);
        }

        /// <summary>
        /// Sends the given page without locking the mask or showing loading, although the callback
        /// still calls UnLock and Hide for NAME.
        /// </summary>
        public void ReceivesMessageType(LogType type,int page)
        {
            //发送服交互
            List<string> pxie_param = new List<string>();
            pxie_param.Add(((uint)type).ToString());
            pxie_param.Add(page.ToString());
            SendToSupportServer(type, pxie_param);
        }

        public void ReceivesMessageType(LogType type)
        {
            curpage = 1;
            //发送服交互
            List<string> pxie_param = new List<string>();
            pxie_param.Add(((uint)type).ToString());
            // The first request sends page 0 while curpage is set to 1.
            pxie_param.Add("0");
            SendToSupportServer(type, pxie_param);
        }

        /// <summary>
        /// Only the callback differs between cases; a value outside the named members, such as a
        /// cast from 7, reaches default and nothing is sent.
        /// </summary>
        private void SendToSupportServer(LogType type, List<string> pxie_param)
        {
            switch (type)
            {
                case LogType.recharge:
                    SupportConnect.SendToSupportServer(DataCommand.LOGS, pxie_param,
                                                  new SupportConnCallBack(this.GetLogRechargeMsg_CallBack));
                    break;
                case LogType.pangxie:
                case LogType.bisai:
                case LogType.dekaronR:
                case LogType.dekaronG:
                    SupportConnect.SendToSupportServer(DataCommand.LOGS, pxie_param,
                                                 new SupportConnCallBack(this.GetSendBackPack_CallBack));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sends a fixed first parameter instead of a LogType code, with id as the second; the
        /// reply is parsed by the item-log handler.
        /// </summary>
        public void SendBuYuDaoJuLog(string id)
        {
            SSWYUIMask.Instance.Lock(RALREVANLogPController.NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(RALREVANLogPController.NAME);
            //发送服交互
            List<string> pxie_param = new List<string>();
            pxie_param.Add("9");
            pxie_param.Add(id);
            SupportConnect.SendToSupportServer(DataCommand.LOGS, pxie_param,
                                                new SupportConnCallBack(this.GetSendBackPack_CallBack));
        }

        /// <summary>
        /// Reply format: segments split on ';', segment 0 skipped, each later segment
        /// 'time,reason,change,remaining'. Example "x;t1,r1,-5,20;t2,r2,3,23" yields two rows; a
        /// segment with fewer than four comma fields throws IndexOutOfRangeException.
        /// </summary>
        public void GetSendBackPack_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(RALREVANLogPController.NAME);
            SSWYUILoading.Instance.Hide(RALREVANLogPController.NAME);
            // Cleared before the result check, so any result other than '1' leaves the list empty
            // and sends no notification.
            backpackloglist.Clear();
            if (re_result == '1')
            {
                string[] message = msg.Split(new char[] { ';' });
                string type = message[0];
                if (message.Length > 1)
                {
                    for (int i = 1; i < message.Length; i++)
                    {
                        BackPackLogData data = new BackPackLogData();

                        string[] temp = message[i].Split(new char[] { ',' });
                        data.PrizeName = string.Empty;
                        data.timer = temp[0];
                        data.changes_reason = temp[1];
                        data.changes_num = temp[2];
                        data.remaining = temp[3];

                        backpackloglist.Add(data);
                    }
                }
                SendNotification("LogMediatorShowUI");
                SendNotification("LogMediatorinit backpack data",backpackloglist);
            }
            else if (re_result == '0')
            {
            }
        }

        /// <summary>
        /// Reply format: segments split on ';', segments 0 and 1 skipped, and '-' in segment 2
        /// means no records. Each record has six comma fields: order number, time, channel, amount,
        /// dou, state. Example "a;b;N1,t,ch,6,60000,2" gives one row; fewer than three segments
        /// throws on message[2].
        /// </summary>
        public void GetLogRechargeMsg_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(RALREVANLogPController.NAME);
            SSWYUILoading.Instance.Hide(RALREVANLogPController.NAME);
            rechargelist.Clear();
            if (re_result == '1')
            {
                string[] message = msg.Split(new char[] { ';' });
                if (message[2]!="-")
                {
                    for (int i = 2; i < message.Length; i++)
                    {
                        RechargeData data = new RechargeData();

                        string[] temp = message[i].Split(new char[] { ',' });
                        data.ordernumber = temp[0];
                        data.timer = temp[1];
                        data. channel= temp[2];
                        data.amount = temp[3];
                        data.dou = temp[4];
                        data.state = temp[5];

                        rechargelist.Add(data);
                    }
                }
                SendNotification("LogMediatorShowUI");
                SendNotification("LogMediatorinit recharge data",rechargelist);
            }
            else if (re_result == '0')
            {
            }
        }

        /// <summary>
        /// Releases the mask and loading for NAME and empties backpackloglist without sending any
        /// notification.
        /// </summary>
        public void GetLogGameMsg_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(RALREVANLogPController.NAME);
            SSWYUILoading.Instance.Hide(RALREVANLogPController.NAME);
            backpackloglist.Clear();
            if (re_result == '1')
            {
            }
            else if (re_result == '0')
            {
            }
        }
        public void GetLogPhoneMsg_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(RALREVANLogPController.NAME);
            SSWYUILoading.Instance.Hide(RALREVANLogPController.NAME);

            if (re_result == '1')
            {
            }
            else if (re_result == '0')
            {
            }
        }
    }
}
