using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using BririBex;
using Chat.Net;
using ElteNo.CBase;
using ElteNo.GameHall;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Playback (a replay code brings a part's video and opens its playback) and the table chat (the chat server
    /// of a friend room, voices between seats), through the program's own path against the hall server stand-in
    /// (tests/Game.Tests/JobReplay/scenario.txt) and the chat server stand-in.
    /// </summary>
    [Collection("ElteNo")]
    public class JobReplayTests : IDisposable
    {
        // The scene's Main, as the Player adds it; its Awake, which checks the launcher's arguments (the test host's
        // are not the player's), is left out, and Start() makes it the instance as that Awake would.
        class ReplayMain : Main
        {
            void Awake()
            {
            }
        }

        static string Scenario([CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(here), "JobReplay", "scenario.txt");
        }

        static int gamePort, chatPort;
        static ReplayMain main;
        static Main previous;

        public void Dispose()
        {
            if (main == null || Main.instance != main)
                return;
            XDataMessage.LogoutHall();
            main.gameObject.SetActive(false);
            typeof(Main).GetField("_singleton", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, previous);
        }

        // fresh servers, the scene, and the hall login as the login command does it
        static void Start()
        {
            chatPort = new ChatServer.Server(0).Start();
            string scenario = Path.GetTempFileName();
            File.WriteAllText(scenario, File.ReadAllText(Scenario()).Replace("CHATPORT", chatPort.ToString()));
            gamePort = new GameServer.Server(GameServer.Scenario.Load(scenario), 0).Start();
            PlayerPrefs.SetString(ElteNo.CBase.GameClient.HostSetting, "127.0.0.1");
            PlayerPrefs.SetInt(ElteNo.CBase.GameClient.PortSetting, gamePort);
            // this scene's Main, woken as the Player wakes it, so that its frames run the hall's messages; another
            // test's Main is put back after each test
            previous = Main.instance;
            if (main == null)
            {
                GameObject common = new GameObject("common");
                new GameObject("Camera").transform.parent = common.transform;
                common.transform.Find("Camera").gameObject.AddComponent<Camera>();
                GameObject world = new GameObject("GameWorld");
                world.SetActive(false);
                world.AddComponent<AudioSource>();
                world.AddComponent<TweenScale>().enabled = false;
                main = world.AddComponent<ReplayMain>();
                main.common = common;
            }
            typeof(Main).GetField("_singleton", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, main);
            main.gameObject.SetActive(true);
            PlayerLoop.Frames(30);
            // the scene's chat audio sources, as the Player's scene holds them under "common"
            if (Main.instance.common.transform.Find("Audio") == null)
            {
                GameObject audio = new GameObject("Audio");
                audio.transform.parent = Main.instance.common.transform;
                foreach (string name in new[] { "audioRecord", "audioPlay0", "audioPlay1", "audioPlay2", "audioPlay3", "audioPlay4" })
                {
                    GameObject source = new GameObject(name);
                    source.transform.parent = audio.transform;
                    source.AddComponent<AudioSource>();
                }
            }
            // the installed game's resources: the bundles' key, blank as the art is not shipped
            string key = Path.Combine(Application.dataPath, "Resources", "Assetbundle", "Res_ke_y.bytes");
            if (!File.Exists(key))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(key));
                File.WriteAllBytes(key, new byte[] { 0 });
            }
            XDataMessage.LogoutHall();
            ClientMessageEvent.InitComplete = true;
            XDataMessage.StartLoginGameHall(new LoginData { username = "rp", userpsw = "pw" });
            Pump(20);
        }

        // frames, with the time the servers' answers take to come
        static void Pump(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                System.Threading.Thread.Sleep(10);
                PlayerLoop.Frame();
            }
        }

        // seated at table 1 of the friend room (room type 5); the table's flush, which the game passes on once its
        // scene is up, sends "init scene"
        static void AtFriendTable()
        {
            XDataMessage.m_GameClient.startLoginGameRoom("hhmj", 7);
            Pump(20);
            XDataMessage.m_GameClient.site_down(0, 1, null);
            Pump(20);
            XDataMessage.tblMessageEvent.On_Flush_TableUserInfo(1);
            Pump(30);
        }

        // another player of the table: its hall connection (seated at seat 2) and its chat connection, in the
        // client's framing
        class Peer
        {
            readonly Socket chat = new Socket(SocketType.Stream, ProtocolType.Tcp);
            readonly TcpClient hall = new TcpClient("127.0.0.1", gamePort);
            readonly List<byte> buf = new List<byte>();
            public readonly int uid;

            public Peer()
            {
                var w = new StreamWriter(hall.GetStream()) { AutoFlush = true };
                var r = new StreamReader(hall.GetStream());
                w.Write("Login^2^11^0^bob\n");
                string line;
                while (!(line = r.ReadLine()).StartsWith("Svr_UserInfo")) { }
                uid = int.Parse(line.Split('^')[3]);
                w.Write("SiteDown^3^001^1^2^\n");
                chat.Connect("127.0.0.1", chatPort);
                chat.ReceiveTimeout = 5000;
                string key = FriendTable.GetCurFriendRoomKeys();
                Send(new ChatServer.Packet(0).Int(uid).Int(654321).Int(key.Length * 2).Bytes(Encoding.Unicode.GetBytes(key))
                    .Int(8).Bytes(Encoding.Unicode.GetBytes("hhmj")).Short(4));
                Next(1);
                Pump(20);
            }

            public void Send(ChatServer.Packet p) { chat.Send(ChatServer.Frame.Encode(p.ToArray())); }

            // the next packet of that protocol, past its head
            public ChatServer.Packet Next(short protocol)
            {
                byte[] chunk = new byte[4096];
                while (true)
                {
                    foreach (byte[] body in ChatServer.Frame.Decode(buf))
                    {
                        var p = new ChatServer.Packet(body);
                        if (p.ReadShort() == protocol) { p.ReadInt(); return p; }
                    }
                    int n = chat.Receive(chunk);
                    for (int i = 0; i < n; i++) buf.Add(chunk[i]);
                }
            }
        }

        static RALREVANChatPController Chat
        {
            get { return GameFacade.Instance.RetrieveProxy(RALREVANChatPController.NAME) as RALREVANChatPController; }
        }

        [Fact]
        public void ChatConnectsAtTheFriendTableAndJoinsItsRoom()
        {
            Start();
            try
            {
                var peer = new Peer();
                AtFriendTable();
                Assert.True(Chat.Connected);
                // the other player hears me join the room of the table's game, number and key
                ChatServer.Packet join = peer.Next(1);
                Assert.Equal(0, join.ReadShort());
                Assert.Equal(int.Parse(XDataMessage.m_GameClient.GetMyUserId()), join.ReadInt());
                Assert.Equal(2, join.ReadInt());
            }
            finally
            {
                GameFacade.Instance.SendNotification("disconnectchatservercmd");
            }
        }

        [Fact]
        public void AVoiceFromAnotherSeatPlaysOnThatSeatsSource()
        {
            Start();
            try
            {
                var peer = new Peer();
                AtFriendTable();
                // two seconds of a tone, recorded and compressed by the other player's client
                float[] tone = new float[16000];
                for (int i = 0; i < tone.Length; i++) tone[i] = 0.5f * (float)Math.Sin(i * 0.3);
                int samples;
                byte[] voice = global::Chat.Voice.AudioClipCompressor.CompressAudioClipData(tone, out samples, NSpeex.BandMode.Narrow);
                peer.Send(new ChatServer.Packet(4).Int(samples).Int(voice.Length).Bytes(voice));
                Assert.Equal(0, peer.Next(4).ReadShort());
                Pump(20);
                // bob sits at seat 2, display seat 1 from my seat 1
                AudioSource source = Main.instance.common.transform.Find("Audio/audioPlay1").GetComponent<AudioSource>();
                Assert.NotNull(source.clip);
                Assert.Equal(15840, source.clip.samples);
                Assert.True(source.isPlaying);
                Assert.Null(Main.instance.common.transform.Find("Audio/audioPlay0").GetComponent<AudioSource>().clip);
            }
            finally
            {
                GameFacade.Instance.SendNotification("disconnectchatservercmd");
            }
        }

        [Fact]
        public void ChatPacketsComeWholeFromSplitAndJoinedReads()
        {
            var parser = new NetPacketParser();
            var got = new List<byte[]>();
            parser.onDataParsed += got.Add;
            var a = new NetPacket();
            a.WriteProtocol(4);
            a.WriteShort(1);
            a.WriteInt(10002);
            a.WriteBytes(new byte[300]);
            var b = new NetPacket();
            b.WriteProtocol(5);
            byte[] one = parser.Encode(a), two = parser.Encode(b);
            // the first packet in three reads (the first shorter than the head), the second joined to its tail
            var wire = new List<byte>(one);
            wire.AddRange(two);
            byte[] all = wire.ToArray();
            int[] cuts = { 0, 10, 100, all.Length };
            for (int i = 0; i + 1 < cuts.Length; i++)
            {
                byte[] read = new byte[cuts[i + 1] - cuts[i]];
                Array.Copy(all, cuts[i], read, 0, read.Length);
                parser.Decode(read);
            }
            Assert.Equal(2, got.Count);
            var p = new NetPacket();
            Assert.Equal(4, p.GetProtocol(got[0]));
            Assert.Equal(1, p.GetShort());
            Assert.Equal(10002, p.GetInt());
            Assert.Equal(306 + 6, got[0].Length);
            Assert.Equal(5, new NetPacket().GetProtocol(got[1]));

            // a packet whose body was changed on the way fails its checksum and is not passed on
            byte[] bad = parser.Encode(b);
            bad[bad.Length - 1] ^= 0x40;
            parser.Decode(bad);
            Assert.Equal(2, got.Count);
        }

        // the UI list that the config server gives at the start: where each view's bundle is
        static void UiAsset(SSWYUILib lib, string name)
        {
            var assets = (Dictionary<SSWYUILib, SSWYUIAsset>)typeof(RALREVANAssetsManager)
                .GetField("_uiAssets", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(RALREVANAssetsManager.Instance);
            assets[lib] = new SSWYUIAsset((uint)lib, name, RALREVANEntry.getpath + "/" + name + ".assetbundle", -1);
        }

        [Fact]
        public void AReplayCodeBringsThePartsVideoAndOpensTheMahjongPlayback()
        {
            Start();
            UiAsset(SSWYUILib.mahjongplayback, "mahjongplayback");
            var playback = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;
            // as the records panel's replay button does with the code typed in
            Assert.Equal(0, FrdGameRecList.StartGetGameRecPartVideo("5010002"));
            Pump(30);
            Assert.Equal(501, playback.iRecordID);
            Assert.Equal("5010002", playback.video_code);
            Assert.Equal("hhmj", playback.sCurPlayBackGameId);
            Assert.Equal(2, FrdGameRecList.GetFrdGamePartItem("5010002").part_video.step_list.Count);
            var mediator = GameFacade.Instance.RetrieveMediator("MahjongPlayBackMediator") as ZalvaFenPlayBackMController;
            Assert.IsType<MahjongPlayBackView>(mediator.ViewComponent);
            Pump(30);
            MahjongPlayBackView view = mediator.ViewComponent;
            Assert.Equal(4, view.totalStep);   // the deal, two steps, the win, the settlement

            // the steps in order, forward and back, as the Next and Previous buttons' callbacks give them
            view.function(view.btnNext);
            Assert.Equal("第1步", view.lbStep.text);
            Assert.Equal(new[] { "s11" }, Discards(view, 0));
            Assert.Empty(Discards(view, 1));
            view.function(view.btnNext);
            Assert.Equal(new[] { "s11" }, Discards(view, 0));
            Assert.Equal(new[] { "s41" }, Discards(view, 1));
            view.function(view.btnPre);
            Assert.Equal("第1步", view.lbStep.text);
            Assert.Empty(Discards(view, 1));
            Assert.Equal(13, Hand(view, 0).Length);
            Assert.Equal("m12", Hand(view, 0)[0]);
        }

        // the tiles a seat of the playback shows, in their row's order
        static string[] Row(MahjongPlayBackView view, int seat, string row)
        {
            var names = new List<string>();
            foreach (Transform t in view.btnNext.transform.root.Find("mahjongplayback/desk/seats/" + seat + "/" + row))
                if (t.gameObject.activeSelf)
                    names.Add(t.GetComponent<UISprite>().spriteName);
            return names.ToArray();
        }

        static string[] Discards(MahjongPlayBackView view, int seat) { return Row(view, seat, "playcarddownposition"); }
        static string[] Hand(MahjongPlayBackView view, int seat) { return Row(view, seat, "handcardposition"); }

        [Fact]
        public void TheRechargeLogListsTheServersRecords()
        {
            Start();
            UiAsset(SSWYUILib.Log, "log");
            // as the lobby's log button does
            GameFacade.Instance.SendNotification("open_log", RALREVANLogPController.LogType.recharge);
            Pump(20);
            var log = GameFacade.Instance.RetrieveProxy(RALREVANLogPController.NAME) as RALREVANLogPController;
            Assert.Equal(new[] { "20261213001", "20261212002" }, log.rechargelist.ConvertAll(r => r.ordernumber).ToArray());
            Assert.Equal("支付宝", log.rechargelist[1].channel);
            Assert.Equal("330000", log.rechargelist[1].dou);
            Assert.Equal("0", log.rechargelist[1].state);
        }
    
        [Fact]
        public void ACardGamesReplayCodeOpensThePokerPlaybackAndStepsThroughItsHands()
        {
            Start();
            UiAsset(SSWYUILib.PokerPlayback, "pokerplayback");
            Assert.Equal(0, FrdGameRecList.StartGetGameRecPartVideo("6010001"));
            Pump(60);
            var playback = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;
            Assert.Equal("ddz", playback.sCurPlayBackGameId);
            Assert.Equal(2, playback.totalStep);
            var view = (GameFacade.Instance.RetrieveMediator("PokerPlayBackMediator") as RALREVANPokerPlayBackMController).ViewComponent;
            Assert.IsType<DalroRiaPlayBackVController>(view);
            // the hands after each play, as the Next button gives them
            view.NextStep();
            Assert.Equal(new[] { 4, 5, 5 }, Array.ConvertAll(view.handCardParentVriSuf, Shown));
            view.NextStep();
            Assert.Equal(new[] { 4, 4, 5 }, Array.ConvertAll(view.handCardParentVriSuf, Shown));
        }

        static int Shown(Transform row)
        {
            int n = 0;
            foreach (Transform t in row)
                if (t.gameObject.activeSelf)
                    n++;
            return n;
        }
    }
}
