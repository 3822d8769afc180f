using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ElteNo.CBase
{
    /// <summary>
    /// Support requests (accounts, shop, tasks …). They go to the support server whose address the config list gives
    /// (InitNetSetting: its host, first port and how many ports it listens on), over a connection of their own, as
    /// "Support^4^0011^command^callback^p0\tp1…^userid" (userid: the hall user they are for, 0 before a login). What the
    /// server sends back is read as the hall's lines are; it answers with On_SupportServerData.
    /// </summary>
    public class SupportClient
    {
        private static string k_value = string.Empty;
        private static string failed_request = null;    // the request that no port took, sent again by ReSendDataToServer
        private static string upload_msg = null;
        private static byte[] upload_data = null;
        private static string host = null;
        private static int first_port = 0;
        private static int port_count = 1;
        private static TcpClient tcp = null;
        private static StreamWriter writer = null;
        private static readonly object sendLock = new object();

        public static void InitNetSetting(string ip, int port, int portcount)
        {
            lock (sendLock)
            {
                Close(tcp);
                host = ip;
                first_port = port;
                port_count = Math.Max(1, portcount);
            }
        }

        public static void SetKValue(string kvalue)
        {
            k_value = kvalue ?? string.Empty;
        }

        public static void SendDataToServer(DataCommand datacommand, int callbackId, List<string> param, bool to_background)
        {
            string body = param == null ? string.Empty : string.Join("\t", param.ToArray());
            GameClient client = GameClient.GetInstance();
            Send(GameClient.MakeMessage("Support", (int)datacommand, callbackId, body, client != null ? client.GetMyUserId() : "0"));
        }

        /// <summary>
        /// Sends the request that failed again, e.g. on the network alert's retry.
        /// </summary>
        public static void ReSendDataToServer()
        {
            Send(failed_request);
        }

        /// <summary>
        /// Sends a request, over a new connection when there is none or the old one fails; when no port of the support
        /// server takes it, it is kept for a retry and times out with the connect-fail text.
        /// </summary>
        private static void Send(string request)
        {
            if (request == null)
                return;
            lock (sendLock)
            {
                for (int i = 0; i < 2; i++)
                {
                    if (writer == null && !Connect())
                        break;
                    try
                    {
                        writer.Write(request + "\n");
                        writer.Flush();
                        if (request == failed_request)
                            failed_request = null;
                        return;
                    }
                    catch (Exception)
                    {
                        Close(tcp);
                    }
                }
            }
            failed_request = request;
            if (GameClient.m_clientMessage != null)
                GameClient.m_clientMessage.On_ClientMsgEvent("On_SupportConnectTimeOut^2^01^" + request.Split('^')[3] + "^" +
                    GameClient.GetInstance().GetNotifyText("connect fail"));
        }

        private static bool Connect()
        {
            for (int i = 0; host != null && i < port_count; i++)
            {
                try
                {
                    TcpClient client = new TcpClient();
                    client.Connect(host, first_port + i);
                    tcp = client;
                    writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false));
                    StreamReader reader = new StreamReader(client.GetStream(), new UTF8Encoding(false));
                    new Thread(() => ReadLoop(client, reader)) { IsBackground = true }.Start();
                    return true;
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        private static void ReadLoop(TcpClient client, StreamReader reader)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    GameClient game = GameClient.GetInstance();
                    if (line.Length > 0 && game != null)
                        game.OnServerLine(line);
                }
            }
            catch (Exception)
            {
            }
            lock (sendLock)
                Close(client);
        }

        private static void Close(TcpClient client)
        {
            if (client == null)
                return;
            if (client == tcp)
            {
                tcp = null;
                writer = null;
            }
            client.Close();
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
