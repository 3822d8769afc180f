using System.Collections.Generic;

namespace ElteNo.CBase
{
    /// <summary>
    /// Support requests (accounts, shop, tasks …). They go over the game client's connection as
    /// "Support^3^001^command^callback^p0\tp1…"; the server answers with On_SupportServerData.
    /// </summary>
    public class SupportClient
    {
        private static string k_value = string.Empty;
        private static string last_request = null;
        private static string upload_msg = null;
        private static byte[] upload_data = null;

        public static void InitNetSetting(string ip, int port, int portcount)
        {
            // The support requests share the game client's connection, whose address is a setting.
        }

        public static void SetKValue(string kvalue)
        {
            k_value = kvalue ?? string.Empty;
        }

        public static void SendDataToServer(DataCommand datacommand, int callbackId, List<string> param, bool to_background)
        {
            string body = param == null ? string.Empty : string.Join("\t", param.ToArray());
            last_request = GameClient.MakeMessage("Support", (int)datacommand, callbackId, body);
            Resend();
        }

        /// <summary>
        /// Sends the last support request again, e.g. after a network delay notice.
        /// </summary>
        public static void ReSendDataToServer()
        {
            Resend();
        }

        private static void Resend()
        {
            GameClient client = GameClient.GetInstance();
            if (last_request == null || client == null)
                return;
            if (!client.SendLine(last_request) && GameClient.m_clientMessage != null)
            {
                string[] c = last_request.Split('^');
                GameClient.m_clientMessage.On_ClientMsgEvent("On_SupportConnectTimeOut^2^01^" + c[3] + "^-");
            }
        }

        public static void SaveUserPosition()
        {
            GameClient client = GameClient.GetInstance();
            if (client != null)
                client.Send("UserPosition", string.Join(",", MyTableInfo.user_position ?? new string[0]));
        }

        /// <summary>
        /// Keeps a feedback text and image for the next feedback save request; null means accepted.
        /// </summary>
        public static string SetUploadData(string url, string msg, string imagetype, byte[] data)
        {
            upload_msg = msg;
            upload_data = data;
            return null;
        }

        public static void CancelFeedBackUpload()
        {
            upload_msg = null;
            upload_data = null;
        }

        /// <summary>
        /// A recharge finished; the server credits it and sends the new money.
        /// </summary>
        public static void on_cz_ok(string msg)
        {
            GameClient client = GameClient.GetInstance();
            if (client != null)
                client.Send("CzOk", msg ?? string.Empty);
        }
    }
}
