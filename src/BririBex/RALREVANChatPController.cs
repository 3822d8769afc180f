/*
 * Manages the chat-server connection for voice chat at a table. A socket feeds raw bytes into a
 * packet parser made fresh for each connection, and the parser's finished packets are queued and
 * then drained each frame by Update. Init hooks Update into Main.updateEvent. Update also joins
 * the room once a connection succeeds, sends a heartbeat when nothing has been sent for 10
 * seconds, drops the link after 30 seconds without incoming data, and asks for a reconnect 3
 * seconds after any failure. Voice packets are passed on as the "playchatcontent" notification,
 * and the chat commands read the audio sources, clip list and per-user voice flags kept here. Init
 * must run before Connect, and Connect before Send, because Init creates the socket and Connect
 * creates the parser that Send encodes with.
 */
using Chat.Net;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using System;
using ElteNo.CBase;
using Msg.ClientMessage;
using LitJson;
using TordaTia;

namespace BririBex
{
    public class RALREVANChatPController : Proxy
    {
        /// <summary>
        /// NAME is the key the chat commands pass to RetrieveProxy to fetch this instance.
        /// </summary>
        public new const string NAME = "Chatproxy";
        /// <summary>
        /// CONNECT matches the notification name that ReConnect sends.
        /// </summary>
        public const string CONNECT = "connectchatserver";
        public static List<string> exceptionMsgs = new List<string>();
        private static object lockObject = new object();
        private UnitySocket socket;
        private NetPacketParser parser;
        /// <summary>
        /// Parsed packets waiting for the next Update. OnDataParsed adds to this list and
        /// CheckReceivedData drains it from the front, both while holding a lock on the list.
        /// </summary>
        private List<byte[]> receivedData = new List<byte[]>();
        private float timeout = 0;
        /// <summary>
        /// Time of the last Send. Update sends a heartbeat once 10 seconds have passed since then,
        /// so any outgoing packet pushes back the next heartbeat.
        /// </summary>
        private float heart = 0;
        private bool heartCallback;
        private int heartCount = 1;
        /// <summary>
        /// Gate for Update: while false, Update returns at once, so no data is drained, no
        /// heartbeat is sent and no reconnect happens.
        /// </summary>
        public bool inFriendtable;
        /// <summary>
        /// Decoded incoming voice clips. The play command appends each one, and Play removes the
        /// front clip once it starts.
        /// </summary>
        public List<AudioClip> audioclipList;
        /// <summary>
        /// Compressed local recording. The play command decodes myData[0] when a packet's leading
        /// short is 0, then clears the list.
        /// </summary>
        public List<byte[]> myData = new List<byte[]>();
        public AudioSource audioSource;
        public AudioSource audioSource0;
        public AudioSource audioSource1;
        public AudioSource audioSource2;
        public AudioSource audioSource3;
        public AudioSource audioSource4;
        /// <summary>
        /// The five playback sources at indexes 0 to 4, filled by Init. The play command indexes
        /// this list with a seat mapped by GetAudioResouceSite.
        /// </summary>
        public List<AudioSource> lAudio = new List<AudioSource>();
        public AudioClip recordClip;
        /// <summary>
        /// Frequency the play command passes when decoding myData.
        /// </summary>
        public int sample;
        public int deviceFreqMax;
        public int deviceFreqMin;
        public float inputGain = 1;
        /// <summary>
        /// Gain the play command applies when decompressing every clip.
        /// </summary>
        public float outputGain = 2;
        public bool isSendRecord = true;
        public string deviceName = string.Empty;
        /// <summary>
        /// Set by OnConnected on success and consumed by the next connected Update, which sends the
        /// join request from the frame loop rather than from the socket callback.
        /// </summary>
        public bool joinRoom;
        /// <summary>
        /// Time of the last received packet, or 0 before the first Connect. The 30-second silence
        /// check only runs once this is above 0.
        /// </summary>
        private float lastgetmsgtime = 0;

        /// <summary>
        /// Per-user playback flags written by the set-voice-enable command. A user missing from the
        /// map is allowed to play.
        /// </summary>
        public Dictionary<int, bool> CanplayVoice = new Dictionary<int, bool>();

        private float preTime = 0f;
        /// <summary>
        /// Set when a connection attempt or the link fails. Update turns it into a ReConnect call
        /// after 3 seconds.
        /// </summary>
        private bool connectFail = false;
        /// <summary>
        /// Refreshed every frame while no failure is pending, so the 3-second delay counts from the
        /// frame the failure is first seen.
        /// </summary>
        private float preReconnectTime = 0f;
        public RALREVANChatPController() : base(NAME)
        {
        }

        /// <summary>
        /// 清空聊天数据
        /// </summary>
        public void ClearChatData()
        {
            // Drops every queued packet except the most recent one. An empty queue is left as it
            // is.
            lock (lockObject)
            {
                if (receivedData.Count > 0)
                {
                    byte[] tmp = receivedData[receivedData.Count - 1];
                    receivedData.Clear();
                    receivedData.Add(tmp);
                }
            }
        }

        /// <summary>
        /// 是否可以语音
        /// </summary>
        public bool GetCanSpeak(int uid)
        {
            // Users with no entry default to true, the same way Play treats them.
            if (CanplayVoice.Count > 0 && CanplayVoice.ContainsKey(uid))
            {
                return CanplayVoice[uid];
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Init this instance.
        /// </summary>
        public void Init()
        {
            // The socket and its four handlers are created only once, so calling Init again does
            // not attach duplicate handlers.
            if (socket == null)
            {
                socket = new UnitySocket();
                socket.onConnect += this.OnConnected;
                socket.onData += this.OnReceiveData;
                socket.onError += this.OnError;
                socket.onDisconnect += this.OnDisconnect;
            }

            // Reopens the Update gate and clears any pending reconnect and all per-user voice
            // flags left from an earlier session.
            inFriendtable = true;
            connectFail = false;
            CanplayVoice.Clear();
            audioclipList = new List<AudioClip>();
            //初始化
            audioSource = Main.instance.common.transform.Find("Audio/audioRecord").GetComponent<AudioSource>();
            audioSource0 = Main.instance.common.transform.Find("Audio/audioPlay0").GetComponent<AudioSource>();
            audioSource1 = Main.instance.common.transform.Find("Audio/audioPlay1").GetComponent<AudioSource>();
            audioSource2 = Main.instance.common.transform.Find("Audio/audioPlay2").GetComponent<AudioSource>();
            audioSource3 = Main.instance.common.transform.Find("Audio/audioPlay3").GetComponent<AudioSource>();
            audioSource4 = Main.instance.common.transform.Find("Audio/audioPlay4").GetComponent<AudioSource>();
            // Removing before adding keeps Update registered exactly once, however many times Init
            // runs.
            Main.updateEvent -= Update;
            Main.updateEvent += Update;
           
            
            // After the loop, deviceName holds the last listed microphone, or stays unchanged when
            // there is none. This is the device SetOtherSoundEnable checks for recording.
            string[] microphone = Microphone.devices;
            foreach (string name in microphone)
            {
                Microphone.GetDeviceCaps(deviceName, out deviceFreqMin, out deviceFreqMax);
                deviceName = name;
            }
        
            // Clearing first keeps the list at exactly five sources on repeated Init calls, in the
            // index order the seat mapping expects.
            lAudio.Clear();
            lAudio.Add(audioSource0);
            lAudio.Add(audioSource1);
            lAudio.Add(audioSource2);
            lAudio.Add(audioSource3);
            lAudio.Add(audioSource4);
        }
        /// <summary>
        /// 停止Update
        /// </summary>
        public void StopUpdate()
        {
            // Clears a pending reconnect as well as unhooking Update, so no retry fires later.
            // Init hooks Update up again.
            connectFail = false;
            Main.updateEvent -= Update;          
        }
        /// <summary>
        /// 添加日记
        /// </summary>
        public static void AddLog(string msg)
        {
        }

        /// <summary>
        /// Update
        /// </summary>
        void Update()
        {

            if (!inFriendtable)
            {
                return;
            }

            // Any exception in a frame is swallowed, so the loop still runs on the next frame.
            try
            {
                // Packets are drained before the connection checks, so data that arrived this
                // frame resets the silence timer first.
                CheckReceivedData();

                if (Connected)
                {
                    if (joinRoom)
                    {
                        joinRoom = false;
                        StartJoinRoom();
                    }
                    //30秒没收到数据，会主动重连
                    if (lastgetmsgtime > 0 && (Time.time - lastgetmsgtime) > 30)
                    {
                        // Example: the last packet arrived at 100 s and the check fires at 130.1
                        // s. Both timers are set to 130.1, Disconnect(false) flags a failure, and
                        // Update calls ReConnect on the first frame after 133.1 s.
                        lastgetmsgtime = Time.time;
                        preTime = lastgetmsgtime;
                        preReconnectTime = lastgetmsgtime;
                        Disconnect(false);
                        return;
                    }

                    //检查是否执行过结束结算
                    ElteNo.CBase.FriendEndScore friendEndScore = FriendTable.GetFriendEndScore();
                    // A finished settlement ends chat for this table: Disconnect(true) closes the
                    // gate, so Update stops and no reconnect follows.
                    if (friendEndScore != null)
                    {
                        Disconnect(true);
                    }

                    // The heartbeat goes through Send, which refreshes heart, so the next one
                    // waits another 10 seconds.
                    if ((Time.time - heart) >= 10)
                    {
                        NetPacket newpack = new NetPacket();
                        newpack.WriteProtocol((short)ChatProtocol.CLIENT_TO_SERVER_HEART);

                        Send(newpack);
                    }
                }

                if (connectFail)
                {
                    if (Time.time - preReconnectTime > 3f)
                    {
                        // The flag is cleared before ReConnect so that one failure triggers one
                        // request. A later failure sets it again.
                        connectFail = false;
                        ReConnect();
                        preReconnectTime = Time.time;
                    }
                }
                else
                {
                    preReconnectTime = Time.time;
                }
            }
            catch
            {

            }
        }

        private void OnConnected(bool success)
        {
            // A failed attempt schedules a retry through Update. A successful one queues the room
            // join.
            connectFail = !success;
            joinRoom = success;
        }
       
        /// <summary>
        /// 加入聊天房间
        /// </summary>
        private void StartJoinRoom()
        {
            SendNotification("joinchatroom", new RALREVANChatPack(chatplayer.uid, chatplayer.roomid, chatplayer.gid, chatplayer.key, chatplayer.sitecount));
        }
        IEnumerator wait()
        {
            yield return 0;
            while (true)
            {
                yield break;
            }
        }

        /// <summary>
        /// 连接
        /// </summary>
        public void Connect(string ip, int port)
        {
            //判断网络正常才可以进行连接
            if (GameClient.IsConnectionOk() && !socket.Connected)
            {
                socket.Disconnect();

                // Each attempt gets a new parser, so no parser state carries over from an earlier
                // link.
                parser = new NetPacketParser();
                parser.onDataParsed -= this.OnDataParsed;
                parser.onDataParsed += this.OnDataParsed;

                socket.Connect(ip, port);

                // Starting the silence timer here means a link that connects but never delivers
                // data is dropped after 30 seconds and retried.
                lastgetmsgtime = Time.time;
            }
            else if (!socket.Connected)
            {
                // With the game connection down, the attempt is skipped and marked failed, so
                // Update asks again after 3 seconds.
                connectFail = true;
            }
        }

        private void OnReceiveData(byte[] data)
        {
            // Completed packets come back through OnDataParsed, which queues them for the next
            // Update.
            parser.Decode(data);
        }




        /// <summary>
        /// False while Init has not yet created the socket.
        /// </summary>
        public bool Connected
        {
            get
            {
                if (socket != null)
                {
                    return socket.Connected;
                }
                return false;
            }
        }
        /// <summary>
        /// 断开链接
        /// </summary>
        public void Disconnect(bool connect)
        {
            if (socket != null)
            {
                socket.Disconnect();
            }

            // connect is true only to end chat: it clears the failure flag and closes the Update
            // gate. False schedules a reconnect 3 seconds later.
            connectFail = !connect;
            if (connect)
            {
                inFriendtable = false;
            }
        }
        /// <summary>
        /// 发送消息
        /// </summary>
        public void Send(NetPacket data)
        {
            heart = Time.time;
            socket.Send(parser.Encode(data));
        }

        private void OnDataParsed(byte[] data)
        {
            lock (receivedData)
            {
                receivedData.Add(data);
            }
        }

        /// <summary>
        /// 检查收到的数据
        /// </summary>
        private void CheckReceivedData()
        {
            lock (receivedData)
            {
                // Packets are handled oldest first, and each one refreshes the 30-second silence
                // timer.
                while (receivedData.Count > 0)
                {
                    lastgetmsgtime = Time.time;
                    byte[] data = receivedData[0];
                    receivedData.RemoveAt(0);
                    NetPacket pack = new NetPacket();
                    // GetProtocol reads the leading code from the raw bytes, and the Get calls
                    // below read the payload fields in order from the same pack.
                    short protocol = pack.GetProtocol(data);

                    switch ((ChatProtocol)protocol)
                    {
                        case ChatProtocol.SERVER_TO_CLIENT_SEND_MSG:
                            // Text messages are read as a length followed by a string of that
                            // length, and go no further.
                            int len = pack.GetInt();
                            string msg = pack.GetString(len);
                            break;
                        case ChatProtocol.SERVER_TO_CLIENT_SEND_VOICE:
							// The pack is passed on with its protocol code already read, so the
							// play command reads its own leading short next.
							SendNotification("playchatcontent", pack);

                            break;
                        case ChatProtocol.SERVER_TO_CLIENT_JOIN_ROOM:
                            string info = string.Empty;
                            // Status 0 means success and is followed by the joining id, a player
                            // count and that many ids. Any other status drops the link so it is
                            // retried.
                            short isSuccess = pack.GetShort();
                            if (isSuccess == 0)
                            {
                                int id = pack.GetInt();
                                info += "player :" + id + "join room\n";

                                int count = pack.GetInt();
                                info += "current room player count is " + count;
                                if (count != 0)
                                {
                                    info += " and they are : \n";
                                }

                                for (int i = 0; i < count; i++)
                                {
                                    info += "player:" + pack.GetInt() + " , ";
                                }
                            }
                            else
                            {
                                Disconnect(false);
                            }
                            break;
                        case ChatProtocol.SERVER_TO_CLIENT_LEAVE_ROOM:
                            string leaveinfo = string.Empty;
                            // Same layout as a successful join: the leaving id, a count and that
                            // many ids, all read in full.
                            int leaveid = pack.GetInt();
                            leaveinfo += "player :" + leaveid + "leave room\n";

                            int leavecount = pack.GetInt();
                            leaveinfo += "current room player count is " + leavecount;
                            if (leavecount != 0)
                            {
                                leaveinfo += " and they are : \n";
                            }

                            for (int i = 0; i < leavecount; i++)
                            {
                                leaveinfo += "player:" + pack.GetInt() + " , ";
                            }
                            break;
                        case ChatProtocol.SERVER_TO_CLIENT_HEART:
                            heartCount = 1;
                            heartCallback = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private void OnError(Exception e)
        {
            // Socket errors and disconnects both go through Disconnect(false), so either one
            // schedules a retry 3 seconds later.
            Disconnect(false);

        }

        void OnDisconnect()
        {
            Disconnect(false);
        }

        /// <summary>
        /// ProgReConnect
        /// </summary>
        private void ReConnect()
        {
                // When Main's stop flag is set nothing is sent. Update has already cleared
                // connectFail, so no further retry is scheduled until another failure.
                if (!Main.instance.GetStopUpdateValue)
                {
                    SendNotification("connectchatserver");
                }
            
        }

        /// <summary>
        /// 发送垃圾数据 - 用来触发ios发送权限弹出窗
        /// </summary>
        /// <param name="data"></param>
        public void SendJunkData(byte[] data)
        {
            // Sends the bytes as given, without parser encoding and without refreshing the
            // heartbeat timer.
            socket.Send(data);
        }
        /// <summary>
        /// 设置其他人的声效是否启用
        /// </summary>
        public void SetOtherSoundEnable(bool flag)
        {

            // true restores the saved background and effect volumes, defaulting to 1, but only
            // while deviceName is not recording. false mutes both.
            if (flag)
            {
                if (!Microphone.IsRecording(deviceName))
                {
                    RALREVANAudioClipManager.Instance.SetBKSoundVal(PlayerPrefs.GetFloat("SetVoiceMediatorbg", 1f));
                    RALREVANAudioClipManager.Instance.SetSoundVal(PlayerPrefs.GetFloat("SetVoiceMediatoreffect", 1f));
                }
            }
            else
            {
                RALREVANAudioClipManager.Instance.SetBKSoundVal(0);
                RALREVANAudioClipManager.Instance.SetSoundVal(0);
            }
        }

        private RALREVANChatPlayer _chatplayer;
        /// <summary>
        /// Must hold the player's ids and key before a connection succeeds, since StartJoinRoom
        /// reads them without a null check.
        /// </summary>
        public RALREVANChatPlayer chatplayer
        {
            get { return _chatplayer; }
            set { _chatplayer = value; }
        }

        /// <summary>
        /// 设置聊天值
        /// </summary>
        public void SetChatingValue(bool flag)
        {
            // false stops Update from draining, sending heartbeats or reconnecting until this is
            // set true again or Init runs.
            inFriendtable = flag;
        }




    }
}
