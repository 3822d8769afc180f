// Stand-in for the game's hall/table server: listens on 127.0.0.1 and talks the client's line protocol
// (one "Name^count^flags^p0^p1…" message a line, "#tableid#Name^…" for a table's messages). It keeps the
// users, the seats of each table and who sits where; the rest of what it sends comes from the scenario file. Each
// account keeps its user id, its name and what the scenario set for it in a users file, across its sessions and the
// server's restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// The answers of a scenario: "on NAME [PREFIX]" starts a rule for requests named NAME (one of whose parameters
    /// starts with PREFIX, or is VALUE or holds it as a tab-separated value, for a PREFIX "=VALUE", or whose
    /// tab-separated value is VALUE for "{2.0}=VALUE"; a PREFIX of several words, as "=14 =1234", wants each); each
    /// indented line under it is sent back. A line starting with "table:" goes to everyone at the requester's table.
    /// {0}, {1}… are the request's parameters ({2.0}, {2.1}… the tab-separated values of parameter 2, as a support
    /// request carries them; {1:1} parameter 1 from its second character on), {*} the one that PREFIX matched less
    /// PREFIX, {uid}, {name}, {table} and {site} the requester's user id, name, table and seat, {md5psw} the MD5 of the
    /// password it logged in with. "on GAME:NAME …" answers only in a room of that game, "on GAME,ROOM:NAME …" only in
    /// that room. A line "rooms GAME,ROOM …" makes the rules below it answer only users in one of those rooms (as
    /// LoginRoom named it, or GAME,ROOM,relogin as ReLogin named it), up to the next "rooms" line; "rooms" alone ends
    /// it. A rule of the room wins over one of its game, that over one for everyone. "also NAME [PREFIX]" starts a rule
    /// whose lines are sent after those of the rule that answers the request. A line "after SECONDS LINE" sends LINE
    /// that many seconds after the rule fired. A line "set KEY VALUE" keeps VALUE as the requester's KEY ("name" renames it),
    /// which "{KEY|DEFAULT}" gives back, DEFAULT while it is not set; "add KEY|DEFAULT N" adds the number N to KEY's number.
    /// A PREFIX word may hold "{KEY|DEFAULT}" too: "{2.1}={pwd|}" wants value 1 of parameter 2 to be what was set as pwd;
    /// "{2.3}=@user" wants it to be the user id of an account the server keeps.
    /// "A<=B" wants the number A at most B, each a number or a product ("{2.2}*{2.3}<={crabs|500}"), as N of "add" may be.
    /// "put KEY|DEFAULT ID [ENTRY]" takes the entry ID (its first ','-separated value) out of KEY's ';'-separated list ("-"
    /// when empty) and puts ENTRY first. {now} is the server's date and time.
    /// </summary>
    public class Scenario
    {
        public class Rule
        {
            public string name;
            public string prefix;
            public string game;
            public string[] rooms = new string[0];
            public bool also;
            public List<string> lines = new List<string>();
        }

        public List<Rule> rules = new List<Rule>();
        public ICollection<int> userIds = new int[0];    // the accounts' user ids, for "@user"

        public static Scenario Load(string path)
        {
            Scenario s = new Scenario();
            Rule cur = null;
            string[] rooms = new string[0];
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.TrimEnd();
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("//"))
                    continue;
                if (line == "rooms" || line.StartsWith("rooms "))
                    rooms = line.Substring(5).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                else if (line.StartsWith("on ") || line.StartsWith("also "))
                {
                    string[] p = line.Substring(line.IndexOf(' ')).Trim().Split(new[] { ' ' }, 2);
                    string[] g = p[0].Split(':');
                    cur = new Rule { name = g[g.Length - 1], prefix = p.Length > 1 ? p[1] : string.Empty, game = g.Length > 1 ? g[0].Replace('/', ',') : null,
                        rooms = rooms, also = line.StartsWith("also ") };
                    s.rules.Add(cur);
                }
                else if (cur != null && char.IsWhiteSpace(line[0]))
                    cur.lines.Add(line.Trim());
            }
            return s;
        }

        /// <summary>
        /// The first rule for the request of a user in the room ("GAME,ROOM[,relogin]"); a rule of the room wins over one of
        /// its game, that over one for everyone, and then a rule with a prefix over one without, and a longer prefix over a
        /// shorter one.
        /// </summary>
        public Rule Find(string name, string[] args, string room, bool also, Dictionary<string, string> values)
        {
            string game = room.Split(',')[0], at = room.Replace(",relogin", string.Empty);    // logged in again, the user is in that room
            Rule found = null;
            int best = -1;
            foreach (Rule r in rules)
            {
                if (r.name != name || r.also != also || r.rooms.Length > 0 && Array.IndexOf(r.rooms, room) < 0 || r.game != null && r.game != game && r.game != at)
                    continue;
                bool matched = Array.TrueForAll(r.prefix.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), p => Matches(Kept(p, values), args));
                int rank = (r.rooms.Length > 0 || r.game == at ? 4 : r.game != null ? 2 : 0) + (r.prefix.Length > 0 ? 1 : 0);
                if (matched && (rank > best || rank == best && r.prefix.Length > found.prefix.Length))
                {
                    found = r;
                    best = rank;
                }
            }
            return found;
        }

        /// <summary>The line with each "{KEY|DEFAULT}" the user's KEY, DEFAULT while it is not set.</summary>
        public static string Kept(string line, Dictionary<string, string> values)
        {
            return Regex.Replace(line, @"\{(\w+)\|([^}]*)\}", m => values.ContainsKey(m.Groups[1].Value) ? values[m.Groups[1].Value] : m.Groups[2].Value);
        }

        // a word of a PREFIX: "=VALUE", "{2.0}=VALUE", "{2.0}=@user", "A<=B" or the start of a parameter
        private bool Matches(string p, string[] args)
        {
            if (p.Contains("<="))
            {
                string[] sides = Regex.Replace(p, @"\{(\d+)\.(\d+)\}", v => Value(args, int.Parse(v.Groups[1].Value), int.Parse(v.Groups[2].Value)) ?? "-").Split(new[] { "<=" }, 2, StringSplitOptions.None);
                return Array.TrueForAll(sides, n => Regex.IsMatch(n, @"^-?\d+(\*-?\d+)*$")) && Number(sides[0]) <= Number(sides[1]);
            }
            Match m = Regex.Match(p, @"^\{(\d+)\.(\d+)\}=");
            if (!m.Success)
                return Array.Exists(args, a => p.StartsWith("=") ? Array.IndexOf(a.Split('\t'), p.Substring(1)) >= 0 : a.StartsWith(p));
            string value = Value(args, int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value));
            int id;
            if (p.Substring(m.Length) == "@user")
                return int.TryParse(value, out id) && userIds.Contains(id);
            return value == p.Substring(m.Length);
        }

        // value v of parameter i, null when there is none
        private static string Value(string[] args, int i, int v)
        {
            string[] values = i < args.Length ? args[i].Split('\t') : new string[0];
            return v < values.Length ? values[v] : null;
        }

        /// <summary>A number, or the product of numbers "A*B".</summary>
        public static long Number(string n)
        {
            return n.Split('*').Aggregate(1L, (a, f) => a * long.Parse(f));
        }
    }

    public class Session
    {
        public int uid;
        public string name = string.Empty;
        public string md5psw = string.Empty;
        public int table = -1;
        public int site = -1;
        public string room = string.Empty;    // "gameid,roomid" of the room logged in
        public Dictionary<string, string> values = new Dictionary<string, string>();    // what the scenario set for the user
        public StreamWriter writer;

        public void Send(string line)
        {
            lock (this)
            {
                try
                {
                    writer.Write(line + "\n");
                    writer.Flush();
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// The accounts, kept in a file of lines "uid\tKEY=VALUE\t…" (KEY "account" the login name, "name" the user's name, the
    /// rest what the scenario set); no file keeps them only while the server runs.
    /// </summary>
    public class Users
    {
        private readonly string file;
        public readonly Dictionary<int, Dictionary<string, string>> all = new Dictionary<int, Dictionary<string, string>>();

        public Users(string file)
        {
            this.file = file;
            if (file == null || !File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string[] p = line.Split('\t');
                all[int.Parse(p[0])] = p.Skip(1).Select(v => v.Split(new[] { '=' }, 2)).ToDictionary(v => v[0], v => v[1]);
            }
        }

        /// <summary>The values of the user, kept from now on.</summary>
        public Dictionary<string, string> Of(int uid)
        {
            Dictionary<string, string> v;
            if (!all.TryGetValue(uid, out v))
                all[uid] = v = new Dictionary<string, string>();
            return v;
        }

        public void Save()
        {
            if (file != null)
                File.WriteAllLines(file, all.Select(u => u.Key + string.Concat(u.Value.Select(v => "\t" + v.Key + "=" + v.Value))), new UTF8Encoding(false));
        }
    }

    public class Server
    {
        public const int SiteCount = 4;
        private readonly Scenario scenario;
        private readonly TcpListener listener;
        private readonly List<Session> sessions = new List<Session>();
        private readonly Dictionary<int, Session[]> tables = new Dictionary<int, Session[]>();
        // the seat count of each room ("gameid,roomid") that a Svr_Room line named
        private readonly Dictionary<string, int> rooms = new Dictionary<string, int>();
        private readonly Users users;
        private int next_uid = 10001;

        /// <param name="usersFile">the file that keeps the accounts; null keeps them only while the server runs</param>
        public Server(Scenario scenario, int port, string usersFile = null)
        {
            this.scenario = scenario;
            listener = new TcpListener(IPAddress.Loopback, port);
            users = new Users(usersFile);
            scenario.userIds = users.all.Keys;
            if (users.all.Count > 0)
                next_uid = Math.Max(next_uid, users.all.Keys.Max() + 1);
        }

        public int Start()
        {
            listener.Start();
            Thread t = new Thread(AcceptLoop) { IsBackground = true };
            t.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient c = listener.AcceptTcpClient();
                Thread t = new Thread(() => Serve(c)) { IsBackground = true };
                t.Start();
            }
        }

        private void Serve(TcpClient c)
        {
            NetworkStream ns = c.GetStream();
            Session s = new Session { writer = new StreamWriter(ns, new UTF8Encoding(false)) };
            lock (sessions)
                sessions.Add(s);
            StreamReader sr = new StreamReader(ns, new UTF8Encoding(false));
            try
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    try
                    {
                        if (line.Length > 0)
                            Handle(s, line);
                    }
                    catch (Exception ex) when (!(ex is IOException))
                    {
                        // A malformed request is dropped; the connection stays.
                        Console.WriteLine("!! " + line + ": " + ex.Message);
                    }
                }
            }
            catch (IOException)
            {
            }
            lock (sessions)
            {
                sessions.Remove(s);
                StandUp(s);
            }
            c.Close();
        }

        /// <summary>
        /// "Name^count^flags^p0…" into its name and parameters.
        /// </summary>
        public static string[] Parse(string line, out string name)
        {
            string[] c = line.Split('^');
            name = c[0];
            int n = c.Length > 1 ? int.Parse(c[1]) : 0;
            string[] args = new string[n];
            for (int i = 0; i < n; i++)
                args[i] = c.Length > 3 + i ? c[3 + i] : string.Empty;
            return args;
        }

        public void Handle(Session s, string line)
        {
            Console.WriteLine("<< " + line);
            string name;
            string[] args = Parse(line, out name);
            lock (sessions)
            {
                string left = null;
                switch (name)
                {
                case "Login":       // login_type^username^psw^…: an account's user id and name stay
                    string account = args.Length > 1 ? args[1] : string.Empty;
                    s.uid = account.Length > 0 ? users.all.FirstOrDefault(u => u.Value.ContainsKey("account") && u.Value["account"] == account).Key : 0;
                    if (s.uid == 0)
                    {
                        s.uid = next_uid++;
                        users.Of(s.uid)["account"] = account;
                        users.Of(s.uid)["name"] = account.Length > 0 ? account : "user" + s.uid;
                        users.Save();
                    }
                    User(s, s.uid);
                    s.md5psw = Md5(args.Length > 2 ? args[2] : string.Empty);
                    break;
                case "ReLogin":     // userid^md5psw^relogin^value[^gameid^roomid]: the same user again on a new connection, back in its room
                    User(s, int.Parse(args[0]));
                    s.md5psw = args[1];
                    if (args.Length > 5)
                        s.room = args[4] + "," + args[5] + ",relogin";
                    break;
                case "PlayAction":  // tableid^action: after the server started again, the user is back at that table
                    int at;
                    if (s.table < 0 && int.TryParse(args[0], out at))
                        Rejoin(s, at);
                    break;
                case "Support":     // command^callback^params^userid: answered as that hall user
                    int id;
                    if (int.TryParse(args[args.Length - 1], out id) && users.all.ContainsKey(id))
                    {
                        Session user = sessions.Find(o => o != s && o.uid == id);
                        User(s, id);
                        s.md5psw = user != null ? user.md5psw : string.Empty;
                    }
                    break;
                case "SiteDown":    // tableid^site^invite
                case "ChangeSite":  // tableid^site: my seat moves there
                    SiteDown(s, int.Parse(args[0]), int.Parse(args[1]));
                    break;
                case "LoginRoom":   // gameid^roomid[^…]
                    s.room = string.Join(",", args);
                    break;
                case "LogoutRoom":  // answered in the room it leaves
                    left = s.room;
                    s.room = string.Empty;
                    StandUp(s);
                    break;
                case "StandUp":
                    StandUp(s);
                    break;
                }
                foreach (Scenario.Rule rule in new[] { scenario.Find(name, args, left ?? s.room, false, s.values), scenario.Find(name, args, left ?? s.room, true, s.values) })
                {
                    if (rule == null)
                        continue;
                    List<KeyValuePair<int, string>> later = new List<KeyValuePair<int, string>>();
                    foreach (string l in rule.lines)
                    {
                        // "after SECONDS LINE": LINE is sent that long after the rule fired (a push of the server's own)
                        string[] p = l.Split(new[] { ' ' }, 3);
                        if (p[0] == "after")
                            later.Add(new KeyValuePair<int, string>((int)(double.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture) * 1000), p[2]));
                        else if (p[0] == "set")
                            Set(s, Fill(p[1], s, args, rule.prefix), Fill(p.Length > 2 ? p[2] : string.Empty, s, args, rule.prefix));
                        else if (p[0] == "add")     // "add KEY|DEFAULT N": KEY's number (DEFAULT while not set) and N
                            Set(s, p[1].Split('|')[0], (long.Parse(Scenario.Kept("{" + p[1] + "}", s.values)) + Scenario.Number(Fill(p[2], s, args, rule.prefix))).ToString());
                        else if (p[0] == "put")     // "put KEY|DEFAULT ID [ENTRY]": the entry ID out of KEY's list, ENTRY first
                        {
                            string[] e = p[2].Split(new[] { ' ' }, 2);
                            string id = Fill(e[0], s, args, rule.prefix);
                            List<string> list = Scenario.Kept("{" + p[1] + "}", s.values).Split(';').Where(o => o != "-" && o.Split(',')[0] != id).ToList();
                            if (e.Length > 1)
                                list.Insert(0, Fill(e[1], s, args, rule.prefix));
                            Set(s, p[1].Split('|')[0], list.Count > 0 ? string.Join(";", list) : "-");
                        }
                        else
                            Answer(s, l, args, rule.prefix);
                    }
                    if (later.Count > 0)
                        Push(s, later, args, rule.prefix);
                }
            }
        }

        // the session is the user's: its id, name and values
        private void User(Session s, int uid)
        {
            s.uid = uid;
            s.values = users.Of(uid);
            string name;
            s.name = s.values.TryGetValue("name", out name) ? name : "user" + uid;
        }

        // "set KEY VALUE": kept for the user; a new name is the name of each of its sessions
        private void Set(Session s, string key, string value)
        {
            s.values[key] = value;
            users.Save();
            if (key == "name")
                sessions.ForEach(o => { if (o.uid == s.uid) o.name = value; });
        }

        // the rule's timed lines, in the order of their times and, at the same time, of the rule
        private void Push(Session s, List<KeyValuePair<int, string>> later, string[] args, string prefix)
        {
            DateTime fired = DateTime.Now;
            new Thread(() =>
            {
                foreach (KeyValuePair<int, string> l in later.OrderBy(l => l.Key))
                {
                    int wait = (int)(fired.AddMilliseconds(l.Key) - DateTime.Now).TotalMilliseconds;
                    if (wait > 0)
                        Thread.Sleep(wait);
                    lock (sessions)
                        Answer(s, l.Value, args, prefix);
                }
            }) { IsBackground = true }.Start();
        }

        private void Answer(Session s, string l, string[] args, string prefix)
        {
            if (l.StartsWith("table:"))
                ToTable(s.table, Fill(l.Substring(6), s, args, prefix));
            else
                Send(s, Fill(l, s, args, prefix));
        }

        private void Send(Session s, string line)
        {
            string[] c = line.Split('^');
            if (c[0] == "Svr_Room" && c.Length > 7)    // gameid^roomid^name^type^site_count^…
                rooms[c[3] + "," + c[4]] = int.Parse(c[7]);
            if (c[0] == "Svr_EnterRoom" && c.Length > 4)    // gameid^roomid: the room the server puts the user in (a friend table's)
                s.room = c[3] + "," + c[4];
            Console.WriteLine(">> " + line);
            s.Send(line);
        }

        private void ToTable(int table, string line)
        {
            Session[] seats;
            if (!tables.TryGetValue(table, out seats))
                return;
            foreach (Session o in seats)
            {
                if (o != null)
                    Send(o, line);
            }
        }

        private static string Fill(string line, Session s, string[] args, string prefix)
        {
            prefix = prefix.Split(' ')[0];
            string matched = prefix.Length > 0 ? Array.Find(args, a => prefix.StartsWith("=") ? a == prefix.Substring(1) : a.StartsWith(prefix)) : null;
            line = line.Replace("{*}", matched != null && !prefix.StartsWith("=") ? matched.Substring(prefix.Length) : string.Empty);
            line = Scenario.Kept(line, s.values);
            line = Regex.Replace(line, @"\{md5 (\{[^}]*\})\}", m => Md5(Fill(m.Groups[1].Value, s, args, prefix)));    // {md5 {…}}: its value's MD5
            line = Regex.Replace(line, @"\{(\w+)(?:([.:])(\d+))?\}", m =>
            {
                int i;
                switch (m.Groups[1].Value)
                {
                case "uid": return s.uid.ToString();
                case "name": return s.name;
                case "md5psw": return s.md5psw;
                case "table": return s.table.ToString();
                case "site": return s.site.ToString();
                case "now": return DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                }
                if (!int.TryParse(m.Groups[1].Value, out i) || i >= args.Length)
                    return m.Value;
                if (!m.Groups[2].Success)
                    return args[i];
                int v = int.Parse(m.Groups[3].Value);
                if (m.Groups[2].Value == ":")
                    return v < args[i].Length ? args[i].Substring(v) : string.Empty;
                string[] values = args[i].Split('\t');
                return v < values.Length ? values[v] : string.Empty;
            });
            // {less TILES WITHHELD}: the tiles packed two digits each, less those withheld (each once)
            return Regex.Replace(line, @"\{less (\w*) (\w*)\}", m =>
            {
                List<string> tiles = Regex.Matches(m.Groups[1].Value, "..").Cast<Match>().Select(t => t.Value).ToList();
                foreach (Match t in Regex.Matches(m.Groups[2].Value, ".."))
                    tiles.Remove(t.Value);
                return string.Concat(tiles);
            });
        }

        /// <summary>
        /// The password as the client keeps it: 32 hex digits of its MD5; a client that logs in with the kept MD5 gets it back.
        /// </summary>
        public static string Md5(string psw)
        {
            if (Regex.IsMatch(psw, "^[0-9a-fA-F]{32}$"))
                return psw;
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(psw))).Replace("-", string.Empty).ToLowerInvariant();
        }

        /// <summary>
        /// Seats the user at the asked table (table 0 or below: table 1) and seat, or the first free one when it is taken or
        /// below 0, and tells everyone at the table who sits where. A new (or empty) table has the seat count of the user's room
        /// (SiteCount if no Svr_Room line named it).
        /// </summary>
        private void SiteDown(Session s, int table, int site)
        {
            StandUp(s);
            if (table <= 0)
                table = 1;
            Session[] seats;
            int count;
            if (!rooms.TryGetValue(s.room.Replace(",relogin", string.Empty), out count))
                count = SiteCount;
            if (!tables.TryGetValue(table, out seats) || Array.TrueForAll(seats, o => o == null))
                tables[table] = seats = new Session[count];
            count = seats.Length;
            if (site < 0 || site >= count || seats[site] != null)
                site = Array.IndexOf(seats, null);
            if (site < 0)
            {
                Send(s, "On_Site_Down^4^0001^" + table + "^-1^1^full");
                return;
            }
            seats[site] = s;
            s.table = table;
            s.site = site;
            Send(s, "Svr_Table^3^000^" + table + "^" + count + "^0");
            for (int i = 0; i < count; i++)
            {
                if (seats[i] != null && seats[i] != s)
                    Send(s, SiteLine(table, i, seats[i]));
            }
            ToTable(table, SiteLine(table, site, s));
        }

        // takes a free seat at the table quietly, as the user's seat before the server started again
        private void Rejoin(Session s, int table)
        {
            Session[] seats;
            if (!tables.TryGetValue(table, out seats))
                tables[table] = seats = new Session[SiteCount];
            int site = Array.IndexOf(seats, null);
            if (site < 0)
                return;
            seats[site] = s;
            s.table = table;
            s.site = site;
        }

        private void StandUp(Session s)
        {
            Session[] seats;
            if (s.table < 0 || !tables.TryGetValue(s.table, out seats))
                return;
            seats[s.site] = null;
            ToTable(s.table, SiteLine(s.table, s.site, null));
            Send(s, SiteLine(s.table, s.site, null));
            s.table = -1;
            s.site = -1;
        }

        private static string SiteLine(int table, int site, Session s)
        {
            return "Svr_Site^9^001010111^" + table + "^" + site + "^" + (s != null ? s.uid : 0) + "^" + (s != null ? s.name : "-")
                + "^100000^1^-^127.0.0.1^1,0,0,0";
        }
    }

    public static class Program
    {
        /// <summary>
        /// GameServer.exe SCENARIO [PORT [USERS]]: PORT 0 takes a free port; the port is printed on the first line. USERS is
        /// the file that keeps the accounts, by default one in the temp folder for the scenario and port, so the server
        /// started again knows them.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: GameServer.exe SCENARIO [PORT]");
                return 2;
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : 8587;
            string users = args.Length > 2 ? args[2]
                : Path.Combine(Path.GetTempPath(), "GameServer-" + Server.Md5(Path.GetFullPath(args[0])).Substring(0, 8) + "-" + port + ".users");
            Server server = new Server(Scenario.Load(args[0]), port, users);
            Console.WriteLine("listening 127.0.0.1:" + server.Start());
            Console.Out.Flush();
            // Runs until it is ended, or "quit" comes on standard input.
            string l;
            while ((l = Console.ReadLine()) != null)
            {
                if (l.Trim() == "quit")
                    return 0;
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
