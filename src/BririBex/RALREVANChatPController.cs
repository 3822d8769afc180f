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
        public new const string NAME = "Chatproxy";
        public const string CONNECT = "connectchatserver";
        public static List<string> exceptionMsgsVriSuf = new List<string>();
        private static object lockObjectVriSuf = new object();
        private UnitySocket socketVriSuf;
        private NetPacketParser parserVriSuf;
        private List<byte[]> receivedDataVriSuf = new List<byte[]>();
        private float timeoutVriSuf = 0;
        private float heartVriSuf = 0;
        private bool heartCallbackVriSuf;
        private int heartCountVriSuf = 1;
        public bool inFriendtableVriSuf;
        public List<AudioClip> audioclipListVriSuf;
        public List<byte[]> myDataVriSuf = new List<byte[]>();
        public AudioSource audioSourceVriSuf;
        public AudioSource audioSource0VriSuf;
        public AudioSource audioSource1VriSuf;
        public AudioSource audioSource2VriSuf;
        public AudioSource audioSource3VriSuf;
        public AudioSource audioSource4VriSuf;
        public List<AudioSource> lAudioVriSuf = new List<AudioSource>();
        public AudioClip recordClipVriSuf;
        public int sampleVriSuf;
        public int deviceFreqMaxVriSuf;
        public int deviceFreqMinVriSuf;
        public float inputGainVriSuf = 1;
        public float outputGainVriSuf = 2;
        public bool isSendRecordVriSuf = true;
        public string deviceNameVriSuf = string.Empty;
        public bool joinRoomVriSuf;
        private float lastgetmsgtimeVriSuf = 0;

        public Dictionary<int, bool> CanplayVoiceVriSuf = new Dictionary<int, bool>();

        private float preTimeVriSuf = 0f;
        private bool connectFailVriSuf = false;
        private float preReconnectTimeVriSuf = 0f;
        public RALREVANChatPController() : base(NAME)
        {
        }

        /// <summary>
        /// Prog清空聊天数据
        /// </summary>
        public void Prog_ClearChatData()
        {
            lock (lockObjectVriSuf)
            {
                if (receivedDataVriSuf.Count > 0)
                {
                    byte[] tmp = receivedDataVriSuf[receivedDataVriSuf.Count - 1];
                    receivedDataVriSuf.Clear();
                    receivedDataVriSuf.Add(tmp);
                }
            }
        }

        /// <summary>
        /// Prog是否可以语音
        /// </summary>
        public bool Prog_GetCanSpeak(int uid)
        {
            if (CanplayVoiceVriSuf.Count > 0 && CanplayVoiceVriSuf.ContainsKey(uid))
            {
                return CanplayVoiceVriSuf[uid];
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Init this instance.
        /// </summary>
        public void Prog_Init()
        {
            if (socketVriSuf == null)
            {
                socketVriSuf = new UnitySocket();
                socketVriSuf.onConnect += this.Prog_OnConnected;
                socketVriSuf.onData += this.Prog_OnReceiveData;
                socketVriSuf.onError += this.Prog_OnError;
                socketVriSuf.onDisconnect += this.Prog_OnDisconnect;
            }

            inFriendtableVriSuf = true;
            connectFailVriSuf = false;
            CanplayVoiceVriSuf.Clear();
            audioclipListVriSuf = new List<AudioClip>();
            //初始化
            audioSourceVriSuf = Main.instance.common.transform.Find("Audio/audioRecord").GetComponent<AudioSource>();
            audioSource0VriSuf = Main.instance.common.transform.Find("Audio/audioPlay0").GetComponent<AudioSource>();
            audioSource1VriSuf = Main.instance.common.transform.Find("Audio/audioPlay1").GetComponent<AudioSource>();
            audioSource2VriSuf = Main.instance.common.transform.Find("Audio/audioPlay2").GetComponent<AudioSource>();
            audioSource3VriSuf = Main.instance.common.transform.Find("Audio/audioPlay3").GetComponent<AudioSource>();
            audioSource4VriSuf = Main.instance.common.transform.Find("Audio/audioPlay4").GetComponent<AudioSource>();
            Main.updateEvent -= Update;
            Main.updateEvent += Update;
           
            
            string[] microphone = Microphone.devices;
            foreach (string name in microphone)
            {
                Microphone.GetDeviceCaps(deviceNameVriSuf, out deviceFreqMinVriSuf, out deviceFreqMaxVriSuf);
                deviceNameVriSuf = name;
            }
        
            lAudioVriSuf.Clear();
            lAudioVriSuf.Add(audioSource0VriSuf);
            lAudioVriSuf.Add(audioSource1VriSuf);
            lAudioVriSuf.Add(audioSource2VriSuf);
            lAudioVriSuf.Add(audioSource3VriSuf);
            lAudioVriSuf.Add(audioSource4VriSuf);
        }
        /// <summary>
        /// Prog停止Update
        /// </summary>
        public void Prog_StopUpdate()
        {
            connectFailVriSuf = false;
            Main.updateEvent -= Update;          
        }
        /// <summary>
        /// Prog添加日记
        /// </summary>
        public static void Prog_AddLog(string msg)
        {
        }

        /// <summary>
        /// Update
        /// </summary>
        void Update()
        {

            if (!inFriendtableVriSuf)
            {
                return;
            }

            try
            {
                Prog_CheckReceivedData();

                if (Connected)
                {
                    if (joinRoomVriSuf)
                    {
                        joinRoomVriSuf = false;
                        Prog_StartJoinRoom();
                    }
                    //30秒没收到数据，会主动重连
                    if (lastgetmsgtimeVriSuf > 0 && (Time.time - lastgetmsgtimeVriSuf) > 30)
                    {
                        lastgetmsgtimeVriSuf = Time.time;
                        preTimeVriSuf = lastgetmsgtimeVriSuf;
                        preReconnectTimeVriSuf = lastgetmsgtimeVriSuf;
                        Prog_Disconnect(false);
                        return;
                    }

                    //检查是否执行过结束结算
                    ElteNo.CBase.FriendEndScore friendEndScore = FriendTable.GetFriendEndScore();
                    if (friendEndScore != null)
                    {
                        Prog_Disconnect(true);
                    }

                    if ((Time.time - heartVriSuf) >= 10)
                    {
                        NetPacket newpack = new NetPacket();
                        newpack.WriteProtocol((short)ChatProtocol.CLIENT_TO_SERVER_HEART);

                        Prog_Send(newpack);
                    }
                }

                if (connectFailVriSuf)
                {
                    if (Time.time - preReconnectTimeVriSuf > 3f)
                    {
                        connectFailVriSuf = false;
                        Prog_ReConnect();
                        preReconnectTimeVriSuf = Time.time;
                    }
                }
                else
                {
                    preReconnectTimeVriSuf = Time.time;
                }
            }
            catch
            {

            }
        }

        private void Prog_OnConnected(bool success)
        {
            connectFailVriSuf = !success;
            joinRoomVriSuf = success;
        }
       
        /// <summary>
        /// 加入聊天房间
        /// </summary>
        private void Prog_StartJoinRoom()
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
        public void Prog_Connect(string ip, int port)
        {
            //判断网络正常才可以进行连接
            if (GameClient.IsConnectionOk() && !socketVriSuf.Connected)
            {
                socketVriSuf.Disconnect();

                parserVriSuf = new NetPacketParser();
                parserVriSuf.onDataParsed -= this.Prog_OnDataParsed;
                parserVriSuf.onDataParsed += this.Prog_OnDataParsed;

                socketVriSuf.Connect(ip, port);

                lastgetmsgtimeVriSuf = Time.time;
            }
            else if (!socketVriSuf.Connected)
            {
                connectFailVriSuf = true;
            }
        }

        private void Prog_OnReceiveData(byte[] data)
        {
            parserVriSuf.Decode(data);
        }




        public bool Connected
        {
            get
            {
                if (socketVriSuf != null)
                {
                    return socketVriSuf.Connected;
                }
                return false;
            }
        }
        /// <summary>
        /// 断开链接
        /// </summary>
        public void Prog_Disconnect(bool connect)
        {
            if (socketVriSuf != null)
            {
                socketVriSuf.Disconnect();
            }

            connectFailVriSuf = !connect;
            if (connect)
            {
                inFriendtableVriSuf = false;
            }
        }
        /// <summary>
        /// 发送消息
        /// </summary>
        public void Prog_Send(NetPacket data)
        {
            heartVriSuf = Time.time;
            socketVriSuf.Send(parserVriSuf.Encode(data));
        }

        private void Prog_OnDataParsed(byte[] data)
        {
            lock (receivedDataVriSuf)
            {
                receivedDataVriSuf.Add(data);
            }
        }

        /// <summary>
        /// 检查收到的数据
        /// </summary>
        private void Prog_CheckReceivedData()
        {
            lock (receivedDataVriSuf)
            {
                while (receivedDataVriSuf.Count > 0)
                {
                    lastgetmsgtimeVriSuf = Time.time;
                    byte[] data = receivedDataVriSuf[0];
                    receivedDataVriSuf.RemoveAt(0);
                    NetPacket pack = new NetPacket();
                    short protocol = pack.GetProtocol(data);

                    switch ((ChatProtocol)protocol)
                    {
                        case ChatProtocol.SERVER_TO_CLIENT_SEND_MSG:
                            int len = pack.GetInt();
                            string msg = pack.GetString(len);
                            break;
                        case ChatProtocol.SERVER_TO_CLIENT_SEND_VOICE:
							SendNotification("playchatcontent", pack);

                            break;
                        case ChatProtocol.SERVER_TO_CLIENT_JOIN_ROOM:
                            string info = string.Empty;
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
                                Prog_Disconnect(false);
                            }
                            break;
                        case ChatProtocol.SERVER_TO_CLIENT_LEAVE_ROOM:
                            string leaveinfo = string.Empty;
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
                            heartCountVriSuf = 1;
                            heartCallbackVriSuf = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private void Prog_OnError(Exception e)
        {
            Prog_Disconnect(false);

        }

        void Prog_OnDisconnect()
        {
            Prog_Disconnect(false);
        }

        /// <summary>
        /// ProgReConnect
        /// </summary>
        private void Prog_ReConnect()
        {
                if (!Main.instance.GetStopUpdateValue)
                {
                    SendNotification("connectchatserver");
                }
            
        }

        /// <summary>
        /// 发送垃圾数据 - 用来触发ios发送权限弹出窗
        /// </summary>
        /// <param name="data"></param>
        public void Prog_SendJunkData(byte[] data)
        {
            socketVriSuf.Send(data);
        }
        /// <summary>
        /// Prog设置其他人的声效是否启用
        /// </summary>
        public void Prog_SetOtherSoundEnable(bool flag)
        {

            if (flag)
            {
                if (!Microphone.IsRecording(deviceNameVriSuf))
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
        public RALREVANChatPlayer chatplayer
        {
            get { return _chatplayer; }
            set { _chatplayer = value; }
        }

        /// <summary>
        /// Prog设置聊天值
        /// </summary>
        public void Prog_SetChatingValue(bool flag)
        {
            inFriendtableVriSuf = flag;
        }




    }
}
