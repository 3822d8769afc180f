/*
 * Keeps the hall side of a game client over one TCP connection. Requests are built by MakeMessage
 * and written under a lock, while a background thread reads server lines and hands each one to
 * OnServerLine. Table lines go to the seated table's window or to the message sink. State lines
 * rebuild static and per-instance hall data under the tables lock, and every other line goes to
 * the sink unchanged. The constructor stores itself in a static field, so all static getters and
 * requests act on the most recently built client. Login must connect first; a relogin reuses the
 * stored address, user id and my_md5psw taken from the user-info line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ElteNo.CBase
{
    /// <summary>
    /// Hall client: one TCP connection to the game server, one text line per message in the form
    /// "Name^count^flags^p0^p1…" both ways. Lines named "Svr_…" update the hall state kept here
    /// (user, rooms, tables, seats); lines "#tableid#Name^…" go to that table's window; all other
    /// lines go to m_clientMessage.On_ClientMsgEvent. The server's address is the one the login hands on (LoginData's
    /// server_ip and server_port, from the config list).
    /// </summary>
    public class GameClient
    {
        /// <summary>
        /// Receives every server line the client does not handle itself and the connection events
        /// it raises. While it is null, all of these are dropped, because every use goes through a
        /// null-conditional call.
        /// </summary>
        public static ClientMessage m_clientMessage = null;
        public static int autoexit_timer = 0;
        /// <summary>
        /// Sixteen hall values filled by index from Svr_HallInfo lines; out-of-range indexes are
        /// ignored. Entry 6 is also overwritten by every Svr_UserInfo with the current money.
        /// </summary>
        public static int[] hall_userinfo = new int[16];
        /// <summary>
        /// Stays null until the first Svr_ScorePara line and is then replaced as a whole array on
        /// each one.
        /// </summary>
        public static int[] score_para = null;
        public static bool has_exchange_reco = false;

        // the hall server's address that the login handed on
        private static string server_ip = string.Empty;
        /// <summary>
        /// Stored by Connect before it tries the connection, so ReLoginGameServer can reuse the
        /// address even when that first try failed.
        /// </summary>
        private static int server_port = 0;
        internal static string ServerIp { get { return server_ip; } }

        /// <summary>
        /// Set by the constructor; the static helpers read it and do nothing, or return 0, null or
        /// 1, while it is null.
        /// </summary>
        protected static GameClient instance = null;
        private static GameRoom cur_room = null;
        private static GameRoom pre_room = null;
        private static MatchInfo cur_match_info = null;
        private static LpRenWu lp_renwu = null;
        private static LuckWheel luck_wheel = null;
        private static VipMonthCard vip_month_card = null;
        private static bool on_playing = false;
        private static bool part_end = true;
        private static bool exit_part_state = false;
        private static int net_state = 0;
        private static int hall_platform = 0;
        private static int paidui_state = 0;
        private static float play_time = 0;
        private static int cur_table_id = 0;
        /// <summary>
        /// True only when a Svr_Playing line reports a running hand after ReLoginGameServer set
        /// isreconn_game to 1; CanRecoveryGame reads it.
        /// </summary>
        private static bool recover_game = false;

        /// <summary>
        /// Set to 0 by startLoginHall and to 1 by ReLoginGameServer; Svr_Playing uses it to tell a
        /// fresh start from a reconnect.
        /// </summary>
        public int isreconn_game = 0;
        public int onebase_score = 0;
        public MatchRoom curMatchRoom = new MatchRoom();

        /// <summary>
        /// Tables keyed by table id. The dictionary is also the lock that serializes Svr_ handling
        /// on the reading thread against lookups and clears from other threads.
        /// </summary>
        private Dictionary<int, GameTable> tables = new Dictionary<int, GameTable>();
        private GameMember my_member = new GameMember();
        /// <summary>
        /// Taken from Svr_UserInfo and sent back unchanged in ReLogin, so a relogin before any
        /// user-info line sends an empty value.
        /// </summary>
        private string my_md5psw = string.Empty;
        private TcpClient tcp = null;
        private StreamWriter writer = null;
        private Thread reader = null;
        /// <summary>
        /// Guards writer and tcp together: SendLine and CloseConnection both take it, so a close
        /// cannot clear the writer in the middle of a write.
        /// </summary>
        private readonly object sendLock = new object();
        /// <summary>
        /// Holds the one-shot relogin timer so it stays referenced until it fires; a new failed
        /// relogin replaces it.
        /// </summary>
        private Timer retry = null;

        public GameClient(string startinfo)
        {
            // The argument is not used; only the instance registration happens here.
            instance = this;
        }

        public static GameClient GetInstance()
        {
            return instance;
        }

        #region 子类重载
        public virtual void showConfirmDlg(int dlg_id, string paramVal, string msg) { }
        public virtual void closeConfirmDlg() { }
        public virtual void printDebugMsg(string msg) { }
        public virtual TableWin getNewTableWin(GameTable gtable) { return new TableWin(this, gtable); }
        public virtual string GetNotifyText(string keyid) { return keyid; }
        public virtual void SavePlayerPrefs(string skey, string svalue) { }
        public virtual string GetPlayerPrefs(string skey) { return null; }

        /// <summary>
        /// Answer of a confirm dialog; 1 accepts and is passed on to the server.
        /// </summary>
        public void clickConfirmDlg(int dlg_id, string paramVal, int result)
        {
            // A null paramVal is sent as "-" so the field is never empty; the result goes out as
            // an int and so gets flag '0'.
            Send("ConfirmDlg", dlg_id, paramVal ?? "-", result);
        }
        #endregion

        #region 连接
        /// <summary>
        /// Sends one request line; the parameters become "Name^count^flags^p0…" with flag '0'
        /// for an int and '1' for anything else. Returns false when there is no connection.
        /// </summary>
        public bool Send(string name, params object[] args)
        {
            // Example: Send("LoginRoom", "g1", 3) writes "LoginRoom^2^10^g1^3".
            return SendLine(MakeMessage(name, args));
        }

        /// <summary>
        /// Sends a request of the running client: 0 when it went out, 1 without a connection.
        /// </summary>
        public static int Request(string name, params object[] args)
        {
            // The 0/1 return reports only whether the line was written, not any answer from the
            // server.
            return instance != null && instance.Send(name, args) ? 0 : 1;
        }

        public bool SendLine(string line)
        {
            // The lock is re-entrant, so calling CloseConnection from the catch below while it is
            // still held does not deadlock.
            lock (sendLock)
            {
                if (writer == null)
                    return false;
                try
                {
                    // Each message ends with a single '\n', the separator the server side splits
                    // on, matching ReadLine on the reading side.
                    writer.Write(line + "\n");
                    writer.Flush();
                    return true;
                }
                catch (Exception)
                {
                    // A failed write drops the connection so later sends return false at once
                    // instead of failing again.
                    CloseConnection();
                    return false;
                }
            }
        }

        public static string MakeMessage(string name, params object[] args)
        {
            StringBuilder flags = new StringBuilder();
            // Header is the name and the argument count. With no arguments the flags field is left
            // out entirely, so Send("LogoutHall") gives "LogoutHall^0".
            StringBuilder sb = new StringBuilder(name).Append('^').Append(args.Length);
            foreach (object a in args)
                flags.Append(a is int ? '0' : '1');
            if (args.Length > 0)
                sb.Append('^').Append(flags);
            foreach (object a in args)
                sb.Append('^').Append(a == null ? string.Empty : a.ToString().Replace('^', ' ').Replace('\n', ' '));
            return sb.ToString();
        }

        /// <summary>
        /// Connects to the hall server at the address the login hands on; the relogin uses it again.
        /// </summary>
        private bool Connect(string host, int port)
        {
            // An open connection is kept as it is, and its address is not updated. A relogin while
            // still connected therefore just sends on the existing socket.
            if (writer != null)
                return true;
            server_ip = host;
            server_port = port;
            try
            {
                TcpClient client = new TcpClient();
                client.Connect(host, port);
                NetworkStream ns = client.GetStream();
                tcp = client;
                // UTF8Encoding(false) writes no byte-order mark, so the first line on the wire
                // starts directly with the message name.
                writer = new StreamWriter(ns, new UTF8Encoding(false));
                StreamReader sr = new StreamReader(ns, new UTF8Encoding(false));
                // The reader captures this particular client, so the loop can later tell whether
                // it still owns the current connection.
                reader = new Thread(() => ReadLoop(client, sr));
                // A background thread does not keep the process alive when the app exits.
                reader.IsBackground = true;
                reader.Start();
                return true;
            }
            catch (Exception ex)
            {
                printDebugMsg("connect " + host + ":" + port + " " + ex.Message);
                return false;
            }
        }

        private void ReadLoop(TcpClient client, StreamReader sr)
        {
            try
            {
                string line;
                // ReadLine returns null when the server closes the stream. A local CloseConnection
                // instead makes the read throw, which the empty catch turns into the same loop
                // exit.
                while ((line = sr.ReadLine()) != null)
                {
                    // Empty lines, such as a bare "\n", are skipped rather than dispatched.
                    if (line.Length > 0)
                        OnServerLine(line);
                }
            }
            catch (Exception)
            {
            }
            // Only the reader of the current connection closes it and reports the drop. After
            // LogoutHall or a failed write has already cleared tcp, or a newer connection has
            // replaced it, the old loop ends silently. So a deliberate logout raises no
            // On_ConnectClose.
            if (tcp == client)
            {
                CloseConnection();
                // The event is a normal message line: one int argument with flag '0', which is 1
                // while a room is entered and 2 in the hall.
                m_clientMessage?.On_ClientMsgEvent("On_ConnectClose^1^0^" + (cur_room != null ? 1 : 2));
            }
        }

        private void CloseConnection()
        {
            lock (sendLock)
            {
                // tcp and writer are cleared before the socket is closed, so the reading thread
                // sees that it no longer owns the connection by the time its read fails.
                TcpClient t = tcp;
                tcp = null;
                writer = null;
                if (t != null)
                    t.Close();
            }
        }

        /// <summary>
        /// Handles one line from the server; runs on the reading thread.
        /// </summary>
        public void OnServerLine(string line)
        {
            if (line.StartsWith("#"))
            {
                // Example: "#12#Deal^1^0^5" gives p = 3, table id 12 and msg "Deal^1^0^5". A line
                // with no second '#' or a non-numeric id is dropped.
                int p = line.IndexOf('#', 1);
                int tid;
                if (p < 0 || !int.TryParse(line.Substring(1, p - 1), out tid))
                    return;
                string msg = line.Substring(p + 1);
                GameTable table = getGameTable(tid);
                // A table that has a window gets the message directly; otherwise the sink receives
                // it with the id, so table lines arriving before the seat line are not lost.
                if (table != null && table.table_win != null)
                    table.table_win.On_TableMessage(msg);
                else
                    m_clientMessage?.On_TableMsgEvent(tid, msg);
                return;
            }
            if (line.StartsWith("Svr_"))
            {
                lock (tables)
                {
                    // The line is split on every '^', so c[0] is the name, c[1] the count, c[2]
                    // the flags and parameters start at c[3].
                    DealStateMessage(line.Split('^'));
                }
                return;
            }
            m_clientMessage?.On_ClientMsgEvent(line);
        }

        /// <summary>
        /// Reads parameter i as an int. Example: for "Svr_HallInfo^2^00^6^500", I(c, 0) is 6 and
        /// I(c, 1) is 500. A missing or non-numeric field gives 0, so short lines never throw.
        /// </summary>
        private static int I(string[] c, int i) { int v; return (c.Length > 3 + i && int.TryParse(c[3 + i], out v)) ? v : 0; }
        /// <summary>
        /// Parses a comma list and skips entries that are not numbers. "3,x,5" gives [3, 5], so
        /// later entries move forward, and an empty string gives an empty array.
        /// </summary>
        private static int[] Ints(string s)
        {
            List<int> l = new List<int>();
            int v;
            foreach (string w in s.Split(','))
                if (int.TryParse(w, out v))
                    l.Add(v);
            return l.ToArray();
        }

        /// <summary>
        /// The string counterpart of I: a missing field gives an empty string, never null.
        /// </summary>
        private static string S(string[] c, int i) { return c.Length > 3 + i ? c[3 + i] : string.Empty; }

        /// <summary>
        /// Hall state carried by "Svr_" lines; unknown names are ignored.
        /// </summary>
        private void DealStateMessage(string[] c)
        {
            // Runs under the tables lock on the reading thread, so every handler here must not
            // block on that thread.
            switch (c[0])
            {
            case "Svr_UserInfo":   // userid^username^md5psw^money^diamond^reddiamond^vip^headimg^reg_mobile^has_exchange_reco
                // A missing or invalid user id becomes 0, which is also the id that Svr_Site
                // treats as an empty seat.
                my_member.iUserID = I(c, 0);
                my_member.username = S(c, 1);
                my_md5psw = S(c, 2);
                my_member.cur_money = I(c, 3);
                hall_userinfo[6] = my_member.cur_money;   // the lobby's gold (RALREVANPlayer.MyBean) reads it here
                my_member.diamond = I(c, 4);
                my_member.red_diamond = I(c, 5);
                my_member.vip_grade = I(c, 6);
                my_member.head_img = I(c, 7);
                // The same member object is shared with MyTableInfo, so later Svr_Wealth updates
                // are seen there as well.
                MyTableInfo.m_gmember = my_member;
                MyTableInfo.reg_mobile = S(c, 8);
                has_exchange_reco = I(c, 9) == 1;
                break;
            case "Svr_HallInfo":   // index^value
                int hi = I(c, 0);
                // Example: index 6 with value 500 sets the lobby gold slot; index 16 or -1 is
                // ignored.
                if (hi >= 0 && hi < hall_userinfo.Length)
                    hall_userinfo[hi] = I(c, 1);
                break;
            case "Svr_Room":       // gameid^roomid^name^type^site_count^min_input^grade^taifei^base_score^user_count^max_lose_win^
                                   // match_award_type^match_award_max^match_join_cost^match_award_desc^open_lptask^lp_award_type^lp_room_name
                GameRoom room = new GameRoom();
                room.gameid = S(c, 0);
                room.room_id = I(c, 1);
                room.room_name = S(c, 2);
                room.room_Type = I(c, 3);
                room.site_count = I(c, 4);
                room.min_input_value = I(c, 5);
                room.room_grade = I(c, 6);
                room.taifei = I(c, 7);
                room.base_score = I(c, 8);
                room.user_count = I(c, 9);
                room.max_lose_win = I(c, 10);
                room.match_award_type = I(c, 11);
                room.match_award_max = I(c, 12);
                room.match_join_cost = I(c, 13);
                room.match_award_desc = S(c, 14);
                room.open_lptask = I(c, 15);
                room.lp_award_type = I(c, 16);
                room.lp_room_name = S(c, 17);
                // Each line builds a fresh room object; what GameRoomList does with a repeated id
                // is up to it.
                GameRoomList.AddRoom(room);
                break;
            case "Svr_EnterRoom":  // gameid^roomid (roomid 0 leaves the room)
                // The room being left is remembered first. If the new room is found, pre_room is
                // moved to it as well; if the lookup gives null, pre_room keeps the room just left
                // for ReStartLoginGameRoom.
                if (cur_room != null)
                    pre_room = cur_room;
                cur_room = GameRoomList.GetRoomById(S(c, 0), I(c, 1));
                if (cur_room != null)
                {
                    pre_room = cur_room;
                    GlobalVar.GAME_ID = cur_room.gameid;
                }
                break;
            case "Svr_Table":      // tableid^site_count^dila_id (site_count 0 drops the table)
                int tid = I(c, 0);
                // A site count of 0, or a missing one, removes the table together with its window.
                if (I(c, 1) <= 0)
                {
                    tables.Remove(tid);
                    break;
                }
                GameTable t = getGameTable(tid);
                // A known table is kept, with its seats and window, unless its site count changed.
                // Example: table 7 going from 4 to 3 seats is rebuilt empty under the same id.
                if (t == null || t.site_count != I(c, 1))
                {
                    t = new GameTable(tid, I(c, 1));
                    tables[tid] = t;
                }
                t.dila_id = I(c, 2);
                break;
            case "Svr_Site":       // tableid^rsite^userid^username^money^state^headimg^ip^game_info(a,b,c,d)
                // Seat lines for a table that no Svr_Table line created are ignored.
                GameTable st = getGameTable(I(c, 0));
                if (st == null)
                    break;
                GameMember m = null;
                // A user id of 0 empties the seat: m stays null and SetSite receives null.
                if (I(c, 2) > 0)
                {
                    m = new GameMember();
                    m.iUserID = I(c, 2);
                    m.username = S(c, 3);
                    m.cur_money = I(c, 4);
                    m.head_img = I(c, 6);
                    m.ip_value = S(c, 7);
                    int[] gi = Ints(S(c, 8));
                    // Copies no more entries than either array holds; surplus values are dropped
                    // and missing ones keep their current values.
                    for (int i = 0; i < gi.Length && i < m.game_info.Length; i++)
                        m.game_info[i] = gi[i];
                }
                st.SetSite(I(c, 1), m, I(c, 5));
                // My own seat makes this table the current one. The window is created only once,
                // so repeated seat updates for me do not replace an open window.
                if (m != null && m.iUserID == my_member.iUserID)
                {
                    st.my_rsite = I(c, 1);
                    MyTableInfo.input_money = m.cur_money;
                    cur_table_id = st.tableId;
                    if (st.table_win == null)
                    {
                        st.table_win = getNewTableWin(st);
                        m_clientMessage?.Init_TableMsgEvent(st.tableId);
                    }
                }
                else if (m == null && st.my_rsite == I(c, 1))
                {
                    st.my_rsite = -1;
                    st.table_win = null;
                }
                break;
            case "Svr_Playing":    // 1 while a hand is played, 0 when the part ends; base score
                on_playing = I(c, 0) == 1;
                // A hand reported while not reconnecting clears recover_game, so an earlier
                // recovery flag never survives a normal start.
                recover_game = on_playing && isreconn_game == 1;
                // A line with only the playing flag has length 4, so the base score is updated
                // only when the second parameter is present.
                if (c.Length > 4)
                    onebase_score = I(c, 1);
                part_end = !on_playing;
                if (on_playing)
                    play_time = 0;
                break;
            case "Svr_ScorePara":  // v0^v1…
                // The count field is not trusted. Example: "Svr_ScorePara^3^000^10^20^30" has 6
                // fields and gives [10, 20, 30].
                int n = c.Length - 3;
                score_para = new int[n < 0 ? 0 : n];
                for (int i = 0; i < score_para.Length; i++)
                    score_para[i] = I(c, i);
                break;
            case "Svr_Match":      // cur_gamecount^cur_difen^last_paiming(each seat's rank, mine first)^is_end^last_win_money(a,b)^last_win_pxie(a,b)^
                                   // award_value^award_mult^award_mult_base(a,b)^champion_windata(a|b)
                if (cur_match_info == null)
                    cur_match_info = new MatchInfo();
                cur_match_info.cur_gamecount = I(c, 0);
                cur_match_info.cur_difen = I(c, 1);
                cur_match_info.last_paiming = Ints(S(c, 2));
                cur_match_info.IsEnd = I(c, 3) == 1;
                cur_match_info.last_win_money = Ints(S(c, 4));
                cur_match_info.last_win_pxie = Ints(S(c, 5));
                cur_match_info.award_value = I(c, 6);
                cur_match_info.award_mult = I(c, 7);
                cur_match_info.award_mult_base = Ints(S(c, 8));
                // Splitting an empty string would give one empty entry, so an empty field becomes
                // an empty array instead.
                cur_match_info.champion_windata = S(c, 9).Length > 0 ? S(c, 9).Split('|') : new string[0];
                cur_match_info.cur_game_room = cur_room;
                break;
            case "Svr_Wealth":     // goldegg^diamond_box^lp_ticket
                my_member.goldegg = I(c, 0);
                my_member.diamond_box = I(c, 1);
                my_member.lp_ticket = I(c, 2);
                break;
            case "Svr_WxShared":
                MyTableInfo.SetWxShared();
                break;
            case "Svr_GameResult": // game_name^room_name^then one "name,headimg,win" a seat
                PreGameResult gr = new PreGameResult();
                gr.game_name = S(c, 0);
                gr.room_name = S(c, 1);
                // Five fields precede the seats: name, count, flags, game_name and room_name.
                // Example: a four-seat result has 9 fields and site_count 4.
                gr.site_count = c.Length - 5 < 0 ? 0 : c.Length - 5;
                gr.user_name = new string[gr.site_count];
                gr.head_img = new int[gr.site_count];
                gr.win_money = new int[gr.site_count];
                for (int i = 0; i < gr.site_count; i++)
                {
                    string[] u = S(c, 2 + i).Split(',');
                    // Split always returns at least one element, so the name is always set;
                    // missing head image or win fields become 0.
                    gr.user_name[i] = u[0];
                    int w;
                    gr.head_img[i] = u.Length > 1 && int.TryParse(u[1], out w) ? w : 0;
                    gr.win_money[i] = u.Length > 2 && int.TryParse(u[2], out w) ? w : 0;
                }
                MyTableInfo.SetPreGameResult(gr);
                break;
            case "Svr_MatchResult": // ranking^win_money
                PreMatchResult mr = new PreMatchResult();
                mr.LastRanking = I(c, 0);
                mr.win_money = I(c, 1);
                MatchInfo.SetPreMatchResult(mr);
                break;
            case "Svr_LuckWheel":  // wh_type^cur_value^gamecount^can_show^award_type^final_award^then a box item a parameter
                if (luck_wheel == null)
                    luck_wheel = new LuckWheel();
                luck_wheel.wh_type = I(c, 0);
                luck_wheel.cur_value = I(c, 1);
                luck_wheel.gamecount = I(c, 2);
                luck_wheel.can_show = I(c, 3) == 1;
                luck_wheel.award_type = I(c, 4);
                luck_wheel.final_award = I(c, 5);
                luck_wheel.SetBoxItems(c, 9);
                break;
            case "Svr_LpRenWu":    // rw_state^rw_name^costs(a,b)^award_types(a,b)^awards(a,b;c,d)^tickets(a,b)^rw_curvalue^
                                   // rw_gamecount^cur_gamecount^cur_item_selected^cur_award^cur_award_type (state 0 ends it)
                if (I(c, 0) == 0)
                {
                    lp_renwu = null;
                    break;
                }
                if (lp_renwu == null)
                    lp_renwu = new LpRenWu();
                lp_renwu.rw_state = I(c, 0);
                lp_renwu.rw_name = S(c, 1);
                lp_renwu.rw_cost = Ints(S(c, 2));
                lp_renwu.rw_award_type = Ints(S(c, 3));
                List<int[]> rows = new List<int[]>();
                // Example: "1,2;3,4" gives rows [1, 2] and [3, 4]. An empty field still gives one
                // empty row, because Split returns one empty string.
                foreach (string row in S(c, 4).Split(';'))
                    rows.Add(Ints(row));
                lp_renwu.rw_award = rows.ToArray();
                lp_renwu.req_lpticket = Ints(S(c, 5));
                lp_renwu.rw_curvalue = I(c, 6);
                lp_renwu.rw_gamecount = I(c, 7);
                lp_renwu.cur_gamecount = I(c, 8);
                lp_renwu.cur_item_selected = I(c, 9);
                lp_renwu.cur_award = I(c, 10);
                lp_renwu.cur_award_type = I(c, 11);
                break;
            case "Svr_VipMonthCard":
                // A new object is built each time, so readers holding the previous card keep their
                // copy unchanged.
                VipMonthCard card = new VipMonthCard();
                card.left_day = I(c, 0);
                card.vip_days = I(c, 1);
                card.buy_price = I(c, 2);
                card.first_money = I(c, 3);
                card.day_money = I(c, 4);
                card.today_money = I(c, 5);
                card.all_money = I(c, 6);
                vip_month_card = card;
                break;
            case "Svr_PupMsgCount": // messages^store^-^-^settings
                // Fills exactly as many entries as pup_msgcount holds; parameters the line lacks
                // become 0.
                for (int i = 0; i < MyTableInfo.pup_msgcount.Length; i++)
                    MyTableInfo.pup_msgcount[i] = I(c, i);
                break;
            case "Svr_Paidui":
                paidui_state = I(c, 0);
                break;
            case "Svr_FriendTable":
                FriendTable.SetFriendTable(c);
                break;
            case "Svr_FriendGame":
                FriendTable.SetFriendGame(c);
                break;
            case "Svr_DaojuPrice":
                FriendTable.SetDaojuPrice(c);
                break;
            case "Svr_FriendRoom":
                FrdCenterClient.SetFriendRoom(c);
                break;
            case "Svr_FriendRoomInfo":
                FrdCenterClient.SetFriendRoomInfo(c);
                break;
            case "Svr_Club":
                FrdClub.SetClub(c);
                break;
            case "Svr_ClubRoom":
                FrdClub.SetClubRoom(c);
                break;
            case "Svr_ClubRoomInfo":
                FrdClub.SetClubRoomInfo(c);
                break;
            case "Svr_ClubAutoPlay":
                FrdClub.SetClubAutoPlay(c);
                break;
            case "Svr_ClubOnlineUsers":
                FrdClub.SetClubOnlineUsers(c);
                break;
            case "Svr_FriendEnd":
                FriendTable.SetFriendEndScore(c);
                break;
            case "Svr_TaskList":   // kind (empties that task list)
                TaskList.ClearTaskList(c);
                break;
            case "Svr_Task":
                TaskList.SetTask(c);
                break;
            case "Svr_UserBox":    // empties the bag
                UserBox.ClearBox();
                break;
            case "Svr_BoxGoods":
                UserBox.SetBoxGoods(c);
                break;
            case "Svr_PoolBallWheel":
                PoolBall.SetLuckWheel(c);
                break;
            case "Svr_PlayTimeSetting":
                GameBoard.SetPlayTimeSetting(c);
                break;
            case "Svr_RechargeList":
            case "Svr_Recharge":
                RechargeItemList.SetRecharge(c);
                break;
            case "Svr_ChampMatchList":
            case "Svr_ChampMatch":
            case "Svr_ChampAward":
            case "Svr_ChampRanking":
                curMatchRoom.SetChampMatch(c);
                break;
            case "Svr_FriendGameRecoList":
            case "Svr_FriendGameReco":
                FriendTable.SetFriendGameReco(c);
                break;
            case "Svr_AwardList":
            case "Svr_Award":
                AwardList.SetAward(c);
                break;
            case "Svr_TicketList":
            case "Svr_Ticket":
                MatchTicketList.SetTicket(c);
                break;
            case "Svr_LuckCard":
                LuckCard.SetLuckCard(c);
                break;
            case "Svr_YhCode":
                FriendYhCode.Set(c);
                break;
            case "Svr_ShareGift":
                ShareGift.Set(c);
                break;
            case "Svr_MoneyExGoods":
                MoneyExGoods_State.Set(c);
                break;
            case "Svr_UserReCall":
                UserReCall.Set(c);
                break;
            case "Svr_RechargeYh":
                RechargeItem_Yh.Set(c);
                break;
            case "Svr_PupAdban":   // link_url^pic_vesion
                Friend_Pup_Adban ad = new Friend_Pup_Adban();
                ad.link_url = S(c, 0);
                ad.pic_vesion = I(c, 1);
                FrdCenterClient.SetPupAdBanner(ad);
                break;
            case "Svr_MatchTicket": // gameid^roomid^count
                MyTableInfo.SetMatchTicket(S(c, 0), I(c, 1), I(c, 2));
                break;
            case "Svr_Alms":       // 1 while alms money is offered
                MyTableInfo.SetAlmsMoneyState(I(c, 0) == 1);
                break;
            case "Svr_HiddenGrade":
                FrdCenterClient.SetGameHiddenGrade(I(c, 0));
                break;
            case "Svr_LpAward":    // the award the last part gave the challenge task
                // An award arriving after the task was ended by state 0 is ignored.
                if (lp_renwu != null)
                    lp_renwu.SetPartEndAward(I(c, 0));
                break;
            case "Svr_WxUserInfo": // name^image
                FriendTable.SetWxUserInfo(S(c, 0), S(c, 1));
                break;
            case "Svr_GameRecList":
            case "Svr_ClubGameRecPage":
                FrdGameRecList.ClearGameRecList(c);
                break;
            case "Svr_GameRec":
                FrdGameRecList.SetGameRec(c);
                break;
            case "Svr_GameRecPart":
                FrdGameRecList.SetGameRecPart(c);
                break;
            case "Svr_GameRecVideo":
                FrdGameRecList.SetGameRecVideo(c);
                break;
            case "Svr_GameRecStep":
                FrdGameRecList.AddGameRecStep(c);
                break;
            }
        }

        #endregion

        #region 大厅
        public void startLoginHall(LoginData logindata)
        {
            // isreconn_game is cleared before connecting, so a Svr_Playing after a fresh login
            // never asks for recovery.
            if (logindata == null)
                return;
            isreconn_game = 0;
            if (!Connect(logindata.server_ip, logindata.server_port))
            {
                // the hall's login-fail box: the connect-fail text, and the login again on its button
                m_clientMessage?.On_ClientMsgEvent("On_LoginFail^2^01^1^" + GetNotifyText("130001"));
                // On_MessageBox is built with MakeMessage, and the enum is cast to int so it gets
                // flag '0' like the other int fields.
                m_clientMessage?.On_ClientMsgEvent(MakeMessage("On_MessageBox", (int)MessageBoxType.LOGIN_LOBBY_FAIL, 0, GetNotifyText("260008"),
                    GetNotifyText("130001"), "-", "-"));
                return;
            }
            // Null strings are sent as empty fields, keeping all eight login parameters in place.
            Send("Login", logindata.login_type, logindata.username ?? string.Empty, logindata.userpsw ?? string.Empty,
                logindata.machinecode ?? string.Empty, logindata.os_type, logindata.device_type, logindata.openid ?? string.Empty,
                logindata.login_friend_roomnum ?? string.Empty);
        }

        public void LogoutHall()
        {
            // The logout line is written before the socket is closed. The close then ends the read
            // loop without an On_ConnectClose, because tcp is already null.
            Send("LogoutHall");
            CloseConnection();
            cur_room = null;
            // Clearing under the tables lock keeps this from interleaving with a Svr_ line still
            // being handled on the reading thread.
            lock (tables)
                tables.Clear();
            on_playing = false;
        }

        public void exitGameApp()
        {
            LogoutHall();
        }

        public void startLoginGameRoom(string gameid, int roomid)
        {
            GlobalVar.GAME_ID = gameid;
            // The server tells the LoginRoom forms apart by their parameter count: 2 here, 3 with
            // a match id, 4 with a type and code.
            Send("LoginRoom", gameid, roomid);
        }

        /// <summary>
        /// Enters a match room, signed up for the match.
        /// </summary>
        public void startLoginGameRoom(string gameid, int roomid, int matchid)
        {
            GlobalVar.GAME_ID = gameid;
            Send("LoginRoom", gameid, roomid, matchid);
        }

        /// <summary>
        /// Enters a room of the given type with its code (type 5: a friend room).
        /// </summary>
        public void startLoginGameRoom(string gameid, int roomid, int roomtype, string code)
        {
            GlobalVar.GAME_ID = gameid;
            Send("LoginRoom", gameid, roomid, roomtype, code);
        }

        public void LogoutGameRoom()
        {
            Send("LogoutRoom");
            // Mirrors Svr_EnterRoom leaving a room: the room is kept in pre_room so
            // ReStartLoginGameRoom can enter it again.
            if (cur_room != null)
                pre_room = cur_room;
            cur_room = null;
            on_playing = false;
            part_end = true;
            lock (tables)
                tables.Clear();
        }

        /// <summary>
        /// Logs in again on a new connection, naming the room I was in; while the server cannot be reached, the try is
        /// reported as a closed connection again a second later.
        /// </summary>
        public void ReLoginGameServer(int relogin, int value)
        {
            // Set first so that a Svr_Playing reporting a running hand on this connection turns on
            // recover_game.
            isreconn_game = 1;
            if (Connect(server_ip, server_port))
            {
                if (cur_room != null)
                    Send("ReLogin", my_member.iUserID, my_md5psw, relogin, value, cur_room.gameid, cur_room.room_id);
                else
                    Send("ReLogin", my_member.iUserID, my_md5psw, relogin, value);
            }
            else
                retry = new Timer(o => m_clientMessage?.On_ClientMsgEvent("On_ConnectClose^1^0^" + (cur_room != null ? 1 : 2)), null, 1000, Timeout.Infinite);
        }

        public static bool IsConnectionOk()
        {
            // Reflects only whether a writer exists; it turns false as soon as CloseConnection
            // runs, whether after a read end, a write error or a logout.
            return instance != null && instance.writer != null;
        }

        /// <summary>
        /// An empty name, as before any Svr_UserInfo, is returned as null.
        /// </summary>
        public string GetMyUserName() { return string.IsNullOrEmpty(my_member.username) ? null : my_member.username; }
        public string GetMyUserId() { return my_member.iUserID.ToString(); }
        public string GetMyMd5UserPsw() { return my_md5psw; }

        /// <summary>
        /// "userid,username,money,headimg"; the first field is my user id.
        /// </summary>
        public string getMyUserInfo()
        {
            // Example: user 1001 named "ann" with 500 money and head image 3 gives
            // "1001,ann,500,3".
            return my_member.iUserID + "," + my_member.username + "," + my_member.cur_money + "," + my_member.head_img;
        }

        public static GameMember GetMyMember() { return instance != null ? instance.my_member : null; }
        public static int GetMyCurMoney() { return instance != null ? instance.my_member.cur_money : 0; }
        public static int GetMyMoney() { return GetMyCurMoney(); }
        public static int GetMyDiamond() { return instance != null ? instance.my_member.diamond : 0; }
        public static int GetMyRedDiamond() { return instance != null ? instance.my_member.red_diamond : 0; }
        public static int GetMyVipGrade() { return instance != null ? instance.my_member.vip_grade : 0; }
        public static int GetMyGoldegg() { return instance != null ? instance.my_member.goldegg : 0; }
        public static int GetMyDiamondBox() { return instance != null ? instance.my_member.diamond_box : 0; }
        public static int GetMyLpTicketA() { return instance != null ? instance.my_member.lp_ticket : 0; }
        public static int GetMyHeadImage() { return instance != null ? instance.my_member.head_img : 0; }

        public static GameRoom GetCurGameRoom() { return cur_room; }
        public static GameRoom GetPreGameRoom() { return pre_room; }
        public static MatchInfo GetCurMatchInfo() { return cur_match_info; }
        public static LpRenWu GetLpRenWu() { return lp_renwu; }
        public static void ReSetLpRenWu() { lp_renwu = null; }
        public static LuckWheel GetLuckWheel() { return luck_wheel; }
        public static VipMonthCard GetVipMonthCard() { return vip_month_card; }

        public static int GetRoomMinInput() { return cur_room != null ? cur_room.min_input_value : 0; }
        public static int GetGameTaiFei() { return cur_room != null ? cur_room.taifei : 0; }

        public static void SetNetWorkState(int state) { net_state = state; }
        public static int GetNetWorkState() { return net_state; }
        public static int GetCurSysTime() { return (int)(DateTime.Now.Ticks / TimeSpan.TicksPerSecond); }
        public static void SetLoginHallToPlatform(int platform) { hall_platform = platform; }
        public static void ChangeHallToPlatform(int platform)
        {
            hall_platform = platform;
            instance?.Send("ChangeHall", platform);
        }
        /// <summary>
        /// The bool goes out as 1 or 0 so it is sent as an int field with flag '0'.
        /// </summary>
        public static void SetToBackGround(bool val) { instance?.Send("BackGround", val ? 1 : 0); }
        public static void SetCurUiInterFace(int cur_interface) { }
        #endregion

        #region 桌子
        public GameTable getGameTable(int tableid)
        {
            GameTable t;
            lock (tables)
            {
                // Returns null for an unknown id rather than throwing; the lock is re-entrant, so
                // this is also safe to call from inside DealStateMessage.
                return tables.TryGetValue(tableid, out t) ? t : null;
            }
        }

        public static GameTable GetCurGameTable()
        {
            // cur_table_id is set only when a Svr_Site line seats me, so before that the lookup
            // uses id 0.
            return instance != null ? instance.getGameTable(cur_table_id) : null;
        }

        public static TableSite getMyPlaySite()
        {
            GameTable t = GetCurGameTable();
            return t != null ? t.GetTableSiteByDSite(0) : null;
        }

        public void site_down(int tableid, int site, string invite_code)
        {
            Send("SiteDown", tableid, site, invite_code ?? string.Empty);
        }

        public void stand_up_table(int tableid, int flag)
        {
            Send("StandUp", tableid, flag);
        }

        public void sendPlayAction(int tableid, string msg)
        {
            Send("PlayAction", tableid, msg);
        }

        public void ReGetTableWinData()
        {
            // Asks the server to send the current table's data again, for the table whose window
            // last opened.
            Send("GetTableData", cur_table_id);
        }

        public bool tableWinIsShow()
        {
            GameTable t = getGameTable(cur_table_id);
            // True only while the current table exists and still has the window that my seat line
            // created.
            return t != null && t.table_win != null;
        }

        public static bool IsOnPlaying() { return on_playing; }
        public static bool IsPartEnd() { return part_end; }
        public static void SetExitPartState(bool exit) { exit_part_state = exit; }
        public static bool GetExitPartState() { return exit_part_state; }
        public static float GetCurrentPlayTime() { return play_time; }
        public static bool CanInitToBankTable() { return !on_playing; }
        /// <summary>
        /// Both flags come from the last Svr_Playing; before any such line on_playing is false and
        /// part_end is true, so this reports true.
        /// </summary>
        public static bool IsBankTableState() { return !on_playing && part_end; }
        public static bool IsOnLiangfenStep() { return false; }
        /// <summary>
        /// The kept part and match results were shown; they are dropped.
        /// </summary>
        public static void SetViewPreResultOk()
        {
            MyTableInfo.SetPreGameResult(null);
            MatchInfo.SetPreMatchResult(null);
        }
        /// <summary>
        /// Both send fixed PlayAction strings for the current table, the same request that
        /// sendPlayAction makes.
        /// </summary>
        public static void ReturnToGameStart() { instance?.Send("PlayAction", cur_table_id, "C0"); }
        public static void SetCanStartNextPart() { instance?.Send("PlayAction", cur_table_id, "H0"); }

        /// <summary>
        /// The table is ready again after a reconnect: a hand of mine that the server said is still running is recovered
        /// (the client asks the server for it, as on the server's On_StartRecoverGame). True when there is one.
        /// </summary>
        public bool CanRecoveryGame()
        {
            // The recovery event is raised through the sink before returning, so the caller gets
            // the event and the true result together.
            if (recover_game)
                m_clientMessage?.On_ClientMsgEvent("On_StartRecoverGame^0");
            return recover_game;
        }

        /// <summary>
        /// Moves to another seat (display numbering) of my table.
        /// </summary>
        public void ChangeToSite(int dsite)
        {
            GameTable t = getGameTable(cur_table_id);
            if (t != null)
                Send("ChangeSite", cur_table_id, t.GetRSite(dsite));
        }

        public void ReStartLoginGameRoom()
        {
            // Enters the last room again, the one kept by LogoutGameRoom or by a Svr_EnterRoom
            // that left it; does nothing before any room was entered.
            if (pre_room != null)
                startLoginGameRoom(pre_room.gameid, pre_room.room_id);
        }
        #endregion

        #region 比赛
        public void StartMatchPaidui() { Send("MatchPaidui"); }

        /// <summary>
        /// Signs up for the quick match of a room (its sign-up index).
        /// </summary>
        public void ClickMatchSignUp(int signup_index) { Send("MatchSignUp", signup_index); }
        public void CloseChampMatchRoom() { Send("ChampMatchClose"); }
        public void ExeChampMatchCmd(string cmd) { Send("ChampMatchCmd", cmd ?? string.Empty); }
        public int GetCurPaiduiState() { return paidui_state; }
        public static void ClickQuitMatch() { instance?.Send("MatchQuit"); }
        public static void ClickGiveUpMatch() { instance?.Send("MatchGiveUp"); }
        public static bool IsLpRenWuShowing() { return lp_renwu != null; }
        public static void ClickLpRenWu(int act, int select_item) { instance?.Send("LpRenWu", act, select_item); }
        #endregion

        public static bool CheckUserPswIsMd5(string psw)
        {
            // Accepts only 32 hexadecimal characters of either case, the length of an MD5 digest
            // in hex. "ABC" or a 32-character string containing 'g' gives false.
            if (psw == null || psw.Length != 32)
                return false;
            foreach (char ch in psw)
                if (!Uri.IsHexDigit(ch))
                    return false;
            return true;
        }
    }
}
