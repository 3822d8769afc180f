/*
 * Fetches a match's description from the support server and hands it to the UI through PureMVC
 * notifications. RequestDescription puts up a loading indicator and an input mask under one shared
 * key and sends the match id. ResponseDescription, passed as the callback, routes the reply and
 * then takes both down under that same key.
 */
using UnityEngine;
using System.Collections.Generic;
using ElteNo.GameHall;
using ElteNo.CBase;
using LitJson;
using PureMVC.Patterns;

namespace BririBex
{
    public class RALREVANTopPriceMatchPController : Proxy
    {
        /// <summary>
        /// Hides the base Proxy NAME so this proxy is registered and retrieved under its own name.
        /// </summary>
        public new const string NAME = "TopPriceMatchProxy";
        private string lockDescKey;

        public RALREVANTopPriceMatchPController() : base(NAME)
        {
            lockDescKey = "TopPriceMatchDescription";
        }

        /// <summary>
        /// 客户端向support服务器发送请求详细信息请求
        /// [0]:比赛ID
        /// </summary>
        /// <param name="matchid">比赛Id</param>
        public void RequestDescription(string matchid)
        {
            SSWYUILoading.Instance.Show(lockDescKey);

            SSWYUIMask.Instance.Lock(lockDescKey, MaskDepthEnum.LockDepth);

            List<string> contentList = new List<string>();
            // The request list holds only the match id, matching the single field described above.
            contentList.Add(matchid);

            SupportConnect.SendToSupportServer(DataCommand.SCMD_QUERY_MATCH_DEFINE, contentList, ResponseDescription);
        }


        /// <summary>
        /// support服务器返回客户端主要信息
        /// result: 0:失败 cont:失败原因
        /// result: 1 string格式  cont:  [0]:比赛名
        ///  [1]:比赛开始时间
        ///  [2]:比赛结束时间
        ///  [3]:服务器时间
        ///  [4]:开赛人数
        ///  [5]:晋级人数
        ///  [6]:付费开关
        ///  [7]:淘汰规则索引
        ///  [8]:淘汰分数
        ///  [9]:比赛结束时候公示信息
        ///  [10]:幸运大奖数量
        ///  [11]:幸运大奖奖励
        ///  [12]:幸运大奖规则
        /// </summary>
        /// <param name="result">Result.</param>
        /// <param name="msg">Message.</param>
        public void ResponseDescription(char result, string msg)
        {
            // Only '0' counts as failure; any other result char is treated as success, and the raw
            // message goes to the match mediator unparsed.
            if (result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else
            {
                SendNotification("TopPriceMatchMediatorshow description", msg);
            }
            // Runs on both branches, so the indicator and mask come down once any reply arrives.
            SSWYUILoading.Instance.Hide(lockDescKey);
            SSWYUIMask.Instance.UnLock(lockDescKey);
        }
    }
}
