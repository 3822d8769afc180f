// Stand-in for the game's chat (voice) server: listens on 127.0.0.1 and speaks the client's framing (a 24-byte head of
// big-endian ints key^version^type^length^session^checksum, each but the key masked by it, then the body masked by the
// key's low byte) around the client's packets (short protocol, int act, then the fields). It keeps the rooms and who is
// in each, answers joins, leaves and hearts, and passes each voice message on to the rest of the room.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ChatServer
{
    /// <summary>
    /// The client's framing, both ways.
    /// </summary>
    public static class Frame
    {
        const int Poly = 79764919;
        const int HeadLength = 24;
        static readonly int[] table = new int[0x101];
        static readonly Random random = new Random();

        static Frame()
        {
            for (int i = 0; i <= 256; i++)
            {
                int val = i << 24;
                for (int j = 0; j < 8; j++)
                    val = (val & 0x80000000) != 0 ? (val << 1) ^ Poly : val << 1;
                table[i] = val;
            }
        }

        static int Checksum(byte[] data)
        {
            int total = 0;
            foreach (byte b in data)
                total = total << 8 ^ table[Math.Abs((total >> 24) ^ b)];
            return total;
        }

        static void PutInt(List<byte> to, int v) { to.Add((byte)(v >> 24)); to.Add((byte)(v >> 16)); to.Add((byte)(v >> 8)); to.Add((byte)v); }
        static int GetInt(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

        public static byte[] Encode(byte[] body)
        {
            int key;
            lock (random)
                key = random.Next() << 16 ^ random.Next();
            List<byte> o = new List<byte>();
            PutInt(o, key);
            PutInt(o, 0 ^ key);
            PutInt(o, 1 ^ key);
            PutInt(o, body.Length ^ key);
            PutInt(o, 0 ^ key);
            PutInt(o, Checksum(body) ^ key);
            foreach (byte b in body)
                o.Add((byte)(b ^ (byte)key));
            return o.ToArray();
        }

        /// <summary>
        /// Takes the whole packets off the front of buf; a packet whose checksum fails is dropped.
        /// </summary>
        public static List<byte[]> Decode(List<byte> buf)
        {
            List<byte[]> packets = new List<byte[]>();
            while (buf.Count >= HeadLength)
            {
                byte[] head = buf.GetRange(0, HeadLength).ToArray();
                int key = GetInt(head, 0);
                int length = GetInt(head, 12) ^ key;
                if (length < 0)
                {
                    buf.Clear();
                    break;
                }
                if (buf.Count < HeadLength + length)
                    break;
                byte[] body = buf.GetRange(HeadLength, length).ToArray();
                buf.RemoveRange(0, HeadLength + length);
                for (int i = 0; i < body.Length; i++)
                    body[i] ^= (byte)key;
                if (Checksum(body) == (GetInt(head, 20) ^ key))
                    packets.Add(body);
            }
            return packets;
        }
    }

    /// <summary>
    /// A packet's fields: big-endian numbers, strings as UTF-16LE bytes whose count goes before them.
    /// </summary>
    public class Packet
    {
        readonly List<byte> data = new List<byte>();
        readonly byte[] input;
        int at;

        public Packet(short protocol) { Short(protocol); Int(0); }
        public Packet(byte[] input) { this.input = input; }

        public Packet Short(short v) { data.Add((byte)(v >> 8)); data.Add((byte)v); return this; }
        public Packet Int(int v) { for (int s = 24; s >= 0; s -= 8) data.Add((byte)(v >> s)); return this; }
        public Packet Bytes(byte[] v) { data.AddRange(v); return this; }
        public byte[] ToArray() { return data.ToArray(); }

        public short ReadShort() { short v = (short)(input[at] << 8 | input[at + 1]); at += 2; return v; }
        public int ReadInt() { int v = input[at] << 24 | input[at + 1] << 16 | input[at + 2] << 8 | input[at + 3]; at += 4; return v; }
        public byte[] ReadBytes(int n) { byte[] v = new byte[n]; Array.Copy(input, at, v, 0, n); at += n; return v; }
        public string ReadString(int n) { return Encoding.Unicode.GetString(ReadBytes(n)); }
    }

    public class Member
    {
        public int uid;
        public string room;
        public Socket socket;

        public void Send(Packet p)
        {
            try
            {
                lock (this)
                    socket.Send(Frame.Encode(p.ToArray()));
            }
            catch (Exception)
            {
            }
        }
    }

    public class Server
    {
        // the client's protocol codes (Msg.ClientMessage.ChatProtocol and the commands that send)
        public const short Join = 0, JoinRoom = 1, Leave = 2, LeaveRoom = 2, Voice = 4, Heart = 5;

        readonly TcpListener listener;
        readonly Dictionary<string, List<Member>> rooms = new Dictionary<string, List<Member>>();

        public Server(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Start()
        {
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            listener.Stop();
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    Socket s = listener.AcceptSocket();
                    new Thread(() => Serve(s)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // stopped
            }
        }

        void Serve(Socket s)
        {
            Member m = new Member { socket = s };
            List<byte> buf = new List<byte>();
            byte[] chunk = new byte[4096];
            try
            {
                int n;
                while ((n = s.Receive(chunk)) > 0)
                {
                    for (int i = 0; i < n; i++)
                        buf.Add(chunk[i]);
                    foreach (byte[] body in Frame.Decode(buf))
                    {
                        try
                        {
                            Handle(m, new Packet(body));
                        }
                        catch (Exception ex) when (!(ex is SocketException))
                        {
                            // A malformed packet is dropped; the connection stays.
                            Console.WriteLine("!! " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            LeaveRoomOf(m);
            s.Close();
        }

        void Handle(Member m, Packet p)
        {
            short protocol = p.ReadShort();
            p.ReadInt();
            lock (rooms)
            {
                switch (protocol)
                {
                case Join:          // uid^roomid^keylen^key^gidlen^gid^site_count: the room is the table and its key
                    LeaveRoomOf(m);
                    m.uid = p.ReadInt();
                    int roomid = p.ReadInt();
                    string key = p.ReadString(p.ReadInt());
                    string gid = p.ReadString(p.ReadInt());
                    m.room = gid + "/" + roomid + "/" + key;
                    Console.WriteLine("<< join " + m.uid + " " + m.room);
                    List<Member> room;
                    if (!rooms.TryGetValue(m.room, out room))
                        rooms[m.room] = room = new List<Member>();
                    room.Add(m);
                    foreach (Member o in room)
                        o.Send(RoomPacket(new Packet(JoinRoom).Short(0), m.uid, room));
                    break;
                case Leave:         // uid^roomid
                    LeaveRoomOf(m);
                    break;
                case Voice:         // sample^len^bytes: the speaker hears 0, the others 1^uid^sample^len^bytes
                    int sample = p.ReadInt();
                    byte[] voice = p.ReadBytes(p.ReadInt());
                    Console.WriteLine("<< voice " + m.uid + " " + voice.Length);
                    m.Send(new Packet(Voice).Short(0));
                    if (m.room != null)
                        foreach (Member o in rooms[m.room])
                            if (o != m)
                                o.Send(new Packet(Voice).Short(1).Int(m.uid).Int(sample).Int(voice.Length).Bytes(voice));
                    break;
                case Heart:
                    m.Send(new Packet(Heart));
                    break;
                }
            }
        }

        static Packet RoomPacket(Packet p, int uid, List<Member> room)
        {
            p.Int(uid).Int(room.Count);
            foreach (Member o in room)
                p.Int(o.uid);
            return p;
        }

        void LeaveRoomOf(Member m)
        {
            lock (rooms)
            {
                List<Member> room;
                if (m.room == null || !rooms.TryGetValue(m.room, out room))
                    return;
                room.Remove(m);
                m.Send(RoomPacket(new Packet(LeaveRoom), m.uid, room));
                foreach (Member o in room)
                    o.Send(RoomPacket(new Packet(LeaveRoom), m.uid, room));
                m.room = null;
            }
        }
    }

    public static class Program
    {
        /// <summary>
        /// ChatServer.exe [PORT]: port 8589 by default, 0 takes a free port; the port is printed on the first line.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8589;
            Server server = new Server(port);
            Console.WriteLine("listening 127.0.0.1:" + server.Start());
            Console.Out.Flush();
            // Runs until it is ended, or "quit" comes on standard input.
            string l;
            while ((l = Console.ReadLine()) != null)
            {
                if (l.Trim() == "quit")
                {
                    server.Stop();
                    return 0;
                }
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
