using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The table chat from the start: the game started from a table's share link (the Player's -url) joins that friend
    /// table, connects to the chat server stand-in at the address the hall's Svr_FriendGame gives and joins the table's
    /// room. An emote from the table's list goes to the table (bob answers with his). Another member of the chat room (a
    /// plain chat client here, in bob's seat) hears the game join; its voice plays at bob's seat (not the voice of a member
    /// with no seat, who spoke before it); switched off from bob's player card, its next voice does not; the game's own
    /// voice, recorded while the table's mic button is held, reaches it; and it hears the game leave with the table.
    /// </summary>
    public class JobChatTests : IClassFixture<JobChatTests.Run>
    {
        /// <summary>
        /// A chat client in the client's framing (ChatServer.Frame) and packets (ChatServer.Packet).
        /// </summary>
        class Member : IDisposable
        {
            readonly Socket chat = new Socket(SocketType.Stream, ProtocolType.Tcp);
            readonly List<byte> buf = new List<byte>();

            public Member(int uid, int table, string game, short seats)
            {
                chat.Connect("127.0.0.1", 8589);
                chat.ReceiveTimeout = 10000;
                Send(new ChatServer.Packet(ChatServer.Server.Join).Int(uid).Int(table).Int(0)
                    .Int(game.Length * 2).Bytes(Encoding.Unicode.GetBytes(game)).Short(seats));
            }

            public void Send(ChatServer.Packet p) { chat.Send(ChatServer.Frame.Encode(p.ToArray())); }

            /// <summary>The next packet of that protocol, past its head.</summary>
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

            /// <summary>A room packet's member who came or went, and the members then.</summary>
            public static List<int> Members(ChatServer.Packet p)
            {
                var uids = new List<int> { p.ReadInt() };
                for (int n = p.ReadInt(); n > 0; n--) uids.Add(p.ReadInt());
                return uids;
            }

            /// <summary>Seconds of a tone (two by default), recorded and compressed as the client does.</summary>
            public void Speak(int seconds = 2)
            {
                float[] tone = new float[8000 * seconds];
                for (int i = 0; i < tone.Length; i++) tone[i] = 0.5f * (float)Math.Sin(i * 0.3);
                int samples;
                byte[] voice = global::Chat.Voice.AudioClipCompressor.CompressAudioClipData(tone, out samples, NSpeex.BandMode.Narrow);
                Send(new ChatServer.Packet(ChatServer.Server.Voice).Int(samples).Int(voice.Length).Bytes(voice));
                Next(ChatServer.Server.Voice);
            }

            public void Dispose() { chat.Close(); }
        }

        const string Tip = JobFriendTests.Table + "anchorrt/chattips";
        const string Mic = "GameWorld/Ddzmenu/ThreePeople/anchorright/btnmicpc/btnmic";

        public class Run
        {
            public readonly List<int> joined, left;
            public readonly int speaker, samples;
            public readonly string emote, played, muted, chat, game;

            public Run()
            {
                using (var start = new Start(args: "launcher open -url 0123456"))
                {
                    // the login, which the link's table follows
                    start.Shown("GameWorld/Login/Panel_win");
                    start.Do("type GameWorld/Login/Panel_win/input_name player1\ntype GameWorld/Login/Panel_win/input_pwd secret12\n" +
                        "click GameWorld/Login/Panel_win/btn_login");
                    start.Shown(JobFriendTests.Table + "Object");
                    for (int i = 0; i < 30 && !start.Log("chat").Contains("<< join 10001"); i++)
                        start.Do("frames 10");
                    // an emote from the table's list goes to the table; bob answers with the same
                    JobCardsTests.Click(start, "GameWorld/Ddzmenu/ThreePeople/anchorlb/btnEmoji");
                    JobCardsTests.Click(start, "GameWorld/Emoji/ListPanel/anchor/BK/CollectionText/1/btn", "@J12");
                    emote = start.Do("frames 10\ndump GameWorld/Ddzmenu/ThreePeople/anchorrt/Emoji/1");
                    using (var bob = new Member(20001, 123456, "ddz", 3))
                    {
                        // my join's answer: I came, the game's user was there
                        ChatServer.Packet join = bob.Next(ChatServer.Server.JoinRoom);
                        join.ReadShort();
                        joined = Member.Members(join);
                        // a member with no seat at the table speaks longer: that voice is not bob's next
                        using (var eve = new Member(20009, 123456, "ddz", 3))
                            eve.Speak(6);
                        bob.Next(ChatServer.Server.LeaveRoom);
                        bob.Speak();
                        played = start.Shown(Tip + "/time");
                        // bob's player card: his voice off; his next voice does not play
                        JobCardsTests.Click(start, JobFriendTests.Table + "anchorrt/chair/man/headobj/head");
                        JobCardsTests.Click(start, "GameWorld/PlayerCard/Panel_playerinfo_card/1/btn_banned");
                        for (int i = 0; i < 30 && !start.Dump(Tip).Contains("no active object"); i++)
                            start.Do("frames 10");
                        bob.Speak();
                        muted = start.Do("frames 30\ndump " + Tip);
                        // the mic button held for two seconds: the game records and sends its voice to the room
                        start.Do("press " + Mic + "\nwait 2\nrelease " + Mic);
                        ChatServer.Packet voice = bob.Next(ChatServer.Server.Voice);
                        voice.ReadShort();
                        speaker = voice.ReadInt();
                        samples = voice.ReadInt();
                        // frames go on only as the Player is told: until the game has left the table's room
                        JobCardsTests.Click(start, "GameWorld/Ddzmenu/common/friendtablebuttons/btnback", "Svr_EnterRoom^2^10^-^0");
                        left = Member.Members(bob.Next(ChatServer.Server.LeaveRoom));
                    }
                    chat = start.Log("chat");
                    game = start.Log();
                }
            }
        }

        readonly Run run;
        public JobChatTests(Run run) { this.run = run; }

        [Fact]
        public void TheShareLinkTheGameStartedFromJoinsItsTable()
        {
            // fastjoinfriendtable: the login carries the link's table, whose table comes with it, and the table is joined
            Assert.Contains("<< Login^8^01110011^0^player1^secret12^", run.game);
            Assert.Contains("^0^3^^123456\n", run.game);
            Assert.Contains("<< LoginFriendRoom^2^10^123456^0", run.game);
        }

        [Fact]
        public void AnEmoteGoesToTheTableAndAnotherSeatsShowsThere()
        {
            Assert.Contains("<< PlayAction^2^01^1^F2", run.game);
            Assert.Contains("item2", run.emote);
        }

        [Fact]
        public void TheTablesChatRoomIsJoinedAtTheHallsChatServer()
        {
            Assert.Contains("<< join 10001 ddz/123456/", run.chat);
            Assert.Equal(new[] { 20001, 10001, 20001 }, run.joined);
        }

        [Fact]
        public void AnotherMembersVoicePlaysAtItsSeat()
        {
            Assert.Contains("<< voice 20001", run.chat);
            Assert.Contains("time  text=\"1\"", run.played);
        }

        [Fact]
        public void AVoiceSwitchedOffFromThePlayerCardDoesNotPlay()
        {
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(run.chat, "<< voice 20001").Count);
            Assert.Contains("Player: no active object at " + Tip, run.muted);
        }

        [Fact]
        public void AVoiceRecordedAtTheTableReachesTheOtherMember()
        {
            Assert.Contains("<< voice 10001", run.chat);
            Assert.Equal(10001, run.speaker);
            Assert.InRange(run.samples, 8000, 60 * 8000);
        }

        [Fact]
        public void LeavingTheTableLeavesItsChatRoom()
        {
            Assert.Equal(new[] { 10001, 20001 }, run.left);
        }
    }
}
