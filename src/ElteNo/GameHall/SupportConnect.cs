/*
 * Sends requests to the support server and routes each reply back to the callback registered for
 * its command. The command's numeric value serves as both the callback id and the slot in a shared
 * array.
 */
using ElteNo.CBase;
using System.Collections.Generic;
using UnityEngine;


namespace ElteNo.GameHall
{
    public class SupportConnect
    {
        /// <summary>
        /// The pushed-message count request, the one the room proxy sends as COMMAND_SERVER_GAMESWITCH.
        /// </summary>
        public const DataCommand REQWAYmessageinfo_c48 = DataCommand.COMMAND_SERVER_GAMESWITCH;

        #region 方法实现区
        /// <summary>
        /// There is one slot per command value, so a later request with the same command replaces
        /// the earlier callback, and a reply goes to whichever callback is registered when it
        /// arrives.
        /// </summary>
        private static SupportConnCallBack[] callback_list = new SupportConnCallBack[100];
        //接收网络数据事件处理
        public static void On_SupportServerData(int callbackId, int datacommand, string msg)
        {
            if (callbackId < 0) return;
            if (callbackId < callback_list.Length)
            {
                SupportConnCallBack lsback = callback_list[callbackId];
                if (lsback != null)
                {
                    // Replies with an id out of range or with no registered callback are ignored;
                    // otherwise the first character of msg is passed separately from the rest.
                    lsback(msg[0], msg.Substring(1));
                }
            }
        }

        public static void SendToSupportServer(DataCommand datacommand, List<string> param, SupportConnCallBack spCallback)
        {
            SendToSupportServer(datacommand, param, spCallback, false);
        }

        public static void SendToSupportServer(DataCommand datacommand, List<string> param, SupportConnCallBack spCallback, bool to_background)
        {
            // Refreshes the client's network state before each send.
            int netWorkState = XDataMessage.GetNetWorkState();
            ElteNo.CBase.GameClient.SetNetWorkState(netWorkState);
            int cback = (int)datacommand;
            callback_list[cback] = spCallback;
            ElteNo.CBase.SupportClient.SendDataToServer(datacommand, cback, param, to_background);
        }

        #endregion
    }
}
