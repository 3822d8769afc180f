/*
 * Carries one connection's socket, id and receive buffers through the asynchronous connect and
 * receive callbacks.
 */
using System.Collections.Generic;
using System.Net.Sockets;


namespace Chat.Net
{
    /// <summary>
    /// Socket对象
    /// </summary>
    public class StateObject 
    {
        /// <summary>
        /// Compared with UnitySocket's current id, so that callbacks from replaced connections are
        /// ignored.
        /// </summary>
        public int sockerid;
        /// <summary>
        /// 工作Socket
        /// </summary>
        public Socket workSocket;
        /// <summary>
        /// 数据缓冲区大小
        /// </summary>
        public const int bufferSize = 1024;
        /// <summary>
        /// 接收数据缓冲区
        /// </summary>
        public byte[] buffer;
        /// <summary>
        /// 接收数据缓存
        /// </summary>
        public List<byte> list;
        public StateObject()
        {
            buffer = new byte[bufferSize];
            list = new List<byte>();
        }
    }
}
