/*
 * Wraps a TCP client socket with asynchronous connect and receive, reporting through onConnect,
 * onData, onError and onDisconnect. Connect creates a fresh StateObject with a new id, starts
 * BeginConnect and subscribes a timeout check to Main.updateEvent. ConnectCallback then starts the
 * receive loop, in which each ReceiveCallback passes the bytes to onData and calls Receive again.
 * The static currentSockerId is shared by all of these: each callback compares its state's id with
 * it and returns quietly once a newer Connect has happened. Both onConnect and onError are raised
 * from catch blocks, so handlers must be attached before Connect.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Net;

namespace Chat.Net
{
    /// <summary>
    /// 相当于引擎对网络套接字的扩展
    /// 作用：相当于socket的加强版
    /// </summary>
    public class UnitySocket
    {
        /// <summary>
        /// 连接响应回调 true： 连接成功 false ： 连接失败
        /// </summary>
        /// <param name="success"></param>
        public delegate void ConnectHandler(bool success);

        /// <summary>
        /// 数据响应回调
        /// </summary>
        /// <param name="data"></param>
        public delegate void DataHandler(byte[] data);

        /// <summary>
        /// 错误响应回调
        /// </summary>
        /// <param name="e"></param>
        public delegate void ErrorHandler(Exception e);

        /// <summary>
        /// 断开连接响应回调
        /// </summary>
        public delegate void DisconnectHandler();

        /// <summary>
        /// Static, so ids increase across all instances.
        /// </summary>
        private static int currentSockerId = 0;
        /// <summary>
        /// socket对象
        /// </summary>
        private StateObject socketObject;

        /// <summary>
        /// 连接事件
        /// </summary>
        public event ConnectHandler onConnect;

        /// <summary>
        /// 数据事件
        /// </summary>
        public event DataHandler onData;

        /// <summary>
        /// 错误事件
        /// </summary>
        public event ErrorHandler onError;

        /// <summary>
        /// 连接断开事件
        /// </summary>
        public event DisconnectHandler onDisconnect;

        /// <summary>
        /// 连接成功的标志
        /// </summary>
        bool IsConnectionSuccessful = false;
        /// <summary>
        /// 连接超时时间 15 秒
        /// </summary>
        float connecttimeOutTime = 15;
        /// <summary>
        /// 当前连接时间
        /// </summary>
        float currentConnectTime;
        public UnitySocket()
        {
        }

        /// <summary>
        /// 连接服务器
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        public void Connect(string ip, int port)
        {
            try
            {
                string TestIP = ip;

                UnityEngine.Debug.Log("Connect ElteNo.CBase.GlobalVar.NetIsIpV6() = " + ElteNo.CBase.GlobalVar.NetIsIpV6());

                socketObject = new StateObject();
                // The id is raised before BeginConnect so that callbacks from any earlier attempt
                // return early.
                currentSockerId++;
                socketObject.sockerid = currentSockerId;
                IsConnectionSuccessful = false;
                // The address family follows ElteNo.CBase.GlobalVar.NetIsIpV6(), so ip must be a
                // literal of that family; a host name or malformed address makes Parse throw,
                // which is reported as onConnect(false).
                if (ElteNo.CBase.GlobalVar.NetIsIpV6())
                {
                    socketObject.workSocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                }
                else
                {
                    socketObject.workSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }
                IPAddress iPAddress = IPAddress.Parse(TestIP);
                IPEndPoint endPoint = new IPEndPoint(iPAddress, port);
                //Create socket connection
                UnityEngine.Security.PrefetchSocketPolicy(ip, 843);//在连接前去获取
                socketObject.workSocket.BeginConnect(endPoint, new AsyncCallback(ConnectCallback), socketObject);
                currentConnectTime = Time.time;
                // Removing before adding keeps one subscription even when Connect is called
                // repeatedly.
                Main.updateEvent -= CheckConnectTimeOut;
                Main.updateEvent += CheckConnectTimeOut;
            }
            catch
            {
                // Any setup failure is reported at once, in the caller's thread.
                onConnect(false);
            }
        }

        /// <summary>
        /// 连接超时之后的回调
        /// </summary>
        void CheckConnectTimeOut()
        {
            // Polled on every Main.updateEvent; after 15 seconds it closes the socket and reports
            // failure unless connected, then unsubscribes, so it acts once per Connect.
            if (Time.time - currentConnectTime > connecttimeOutTime)
            {
                if (IsConnectionSuccessful)
                {
                    #region // Do nothing if connected successfully...
                    #endregion
                }
                else
                {
                    #region // Close the socket if timed out...
                    try
                    {
                        Disconnect();
                        onConnect(false);
                    }
                    catch { }
                    #endregion
                }
                Main.updateEvent -= CheckConnectTimeOut;
            }
        }

        /// <summary>
        /// socket连接回调
        /// </summary>
        /// <param name="result"></param>
        private void ConnectCallback(IAsyncResult result)
        {
            StateObject so = (StateObject)result.AsyncState;
            try
            {

                IsConnectionSuccessful = false;
                // A result from a superseded attempt is dropped without raising any event.
                if (so.sockerid != currentSockerId)
                {
                    return;
                }
                Socket client = so.workSocket;
                // EndConnect throws when the connection failed, so control goes to the catch and
                // onConnect(false).
                client.EndConnect(result);
                if (client != null)
                {
                    IsConnectionSuccessful = true;
                }
            }
            catch(Exception ex)
            {
                IsConnectionSuccessful = false;
                onConnect(false);
                return;
            }
            // Success is reported before the first receive is started.
            onConnect(true);
            Receive(so); // 开始接受数据
        }

        /// <summary>
        /// socket连接状态
        /// </summary>
        public bool Connected
        {
            get { return socketObject != null && socketObject.workSocket != null && socketObject.workSocket.Connected; }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public void Disconnect()
        {
            // Close errors are ignored, and socketObject itself is kept, so later Send calls do
            // nothing.
            if (socketObject != null && socketObject.workSocket != null)
            {
                try
                {
                    socketObject.workSocket.Close();
                }
                catch (Exception e)
                {
                }
                socketObject.workSocket = null;
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data"></param>
        public void Send(byte[] data)
        {
            try
            {
                if (socketObject != null && socketObject.workSocket != null)
                {
                    // Sends the whole array; failures go to onError instead of propagating.
                    socketObject.workSocket.Send(data);
                }
            }
            catch (Exception e)
            {
                onError(e);
            }
        }

        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="state"></param>
        public void Receive(StateObject state)
        {
            try
            {

                // Each receive gets a fresh StateObject with its own buffer and empty list, so
                // list holds only one read's bytes; the receive is issued on the current socket
                // only when the id still matches.
                StateObject tempStateObject = new StateObject();
                tempStateObject.workSocket = state.workSocket;
                tempStateObject.sockerid = state.sockerid;
                if (state.sockerid == currentSockerId)
                {
                    socketObject.workSocket.BeginReceive(tempStateObject.buffer, 0, StateObject.bufferSize, 0, new AsyncCallback(ReceiveCallback), tempStateObject);
                }
            }
            catch (Exception e)
            {
                onError(e);
            }
        }

        
        /// <summary>
        /// 接收数据后接收回调
        /// </summary>
        /// <param name="result"></param>
        private void ReceiveCallback(IAsyncResult result)
        {
            try
            {

                StateObject so = (StateObject)result.AsyncState;
                Socket client = so.workSocket;
                // Stale connection: no event is raised.
                if (so.sockerid != currentSockerId)
                {
                    return;
                }
                if (client == null)
                {
                    onDisconnect();
                    return;
                }
                int read = 0;
                //EndReceive 方法完成数据包的接收，它的原形是：
                //int EndReceive(IAsyncResult asyncResult);
                //在异步回调中调用 EndReceive()，因此放在 try 语句块内。
                //注意该方法的返回值，即为实际收到的字节数。若没有收到字节，说明连接已经被对方关闭，就可以关闭本地 socket 连接，并退出。
                read = client.EndReceive(result);
                if (read > StateObject.bufferSize)
                {
                    so.list.AddRange(so.buffer);
                    client.BeginReceive(so.buffer, 0, StateObject.bufferSize, SocketFlags.None, new AsyncCallback(ReceiveCallback), so);
                }
                else if (read > 0)
                {
                    // Only the bytes actually read are passed on; onData receives a raw chunk, so
                    // rebuilding packets that span chunks is left to its handler.
                    var buffer = new byte[read];
                    //read 为已经接收到的数据字节数,
                    //被复制数据从客户机端数据缓冲区（StateObject.buffer）复制到 StateObject.list;
                    Array.Copy(so.buffer, buffer, read);
                    so.list.AddRange(buffer);
                    //收到消息
                    onData(so.list.ToArray());
                    // 继续接收数据
                    Receive(so);
                }
                else
                {
                    // Zero bytes means the peer closed the connection; no further receive is
                    // started.
                    onDisconnect();
                }
            }
            catch (Exception ex)
            {
                // After an error the receive loop stops; the exception is logged, then passed to
                // onError.
                BririBex.RALREVANChatPController.AddLog("Error ReceiveCallback : " + ex.ToString());
                onError(ex);
            }
        }

    }
}
