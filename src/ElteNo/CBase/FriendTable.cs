using System.Collections.Generic;

namespace ElteNo.CBase
{
    /// <summary>
    /// The friend table (a private room with a room number) the user is in, from "Svr_FriendTable".
    /// </summary>
    public class FriendTable
    {
        public enum Enum_Friend_ssersp
        {
            fr_refer_ssersp = 0,
            fr_ask_give_ssersp = 1,
            fr_notice_sersp = 2,
            fr_agree_ssersp = 3,
        }

        public enum Enum_Friend_rr
        {
            fr_vote_suc = 0,
            fr_vote_deny = 1,
            fr_vote_die = 2,
            fr_vote_waiting = 3,
            fr_vote_agree = 4,
            fr_vote_me = 5,
            fr_vote_dissoc = 6,
            fr_vote_enough = 7,
            fr_judged_over_action = 8,
            fr_notice_considered = 9,
        }

        public static int cur_chat_platform = 0;
        public static int has_wx_user_info = 0;

        private static volatile string room_num = string.Empty;
        private static string friend_gameid = string.Empty;
        private static int game_count = 0;
        private static int max_game_count = 0;
        private static int owner_site = -1;
        private static int difen = 0;
        private static int game_state = 0;
        private static int cost_way = 0;
        private static int room_cost = 0;
        private static int join_cost = 0;
        private static int club_id = 0;
        private static bool use_daoju = true;
        private static bool req_mobile = false;
        private static int part_end_wait = 0;
        private static int no_ready_timeout = 0;
        private static string room_keys = string.Empty;
        private static string wx_user_name = null;
        private static string wx_user_image = string.Empty;
        private static List<int> spe_play_ways = new List<int>();
        private static int[] daoju_price = new int[4];   // the four props of the player card, price 0 until the server gives one
        private static FriendEndScore end_score = null;
        private static List<FriendTableSvrInfo> svr_list = new List<FriendTableSvrInfo>();
        private static Dictionary<string, List<FriendGameReco>> game_reco = new Dictionary<string, List<FriendGameReco>>();
        private static HashSet<string> ended_rooms = new HashSet<string>();

        /// <summary>
        /// "Svr_FriendTable": roomnum^gameid^game_count^max_game_count^owner_rsite^difen^state^cost_way^room_cost^club_id^play_ways(a,b)^daoju(0/1)
        /// </summary>
        public static void SetFriendTable(string[] c)
        {
            // an end score belongs to its room: another room starts without one, and so does a room not over (a new room of an
            // ended one's number)
            if (P(c, 0) != room_num || N(c, 6) < 2)
                end_score = null;
            if (N(c, 6) < 2)
                ended_rooms.Remove(P(c, 0));
            // the number last: the main thread that sees it (a join's wait) sees the room's game with it
            friend_gameid = P(c, 1);
            room_num = P(c, 0);
            game_count = N(c, 2);
            max_game_count = N(c, 3);
            owner_site = N(c, 4);
            difen = N(c, 5);
            game_state = N(c, 6);
            cost_way = N(c, 7);
            room_cost = N(c, 8);
            club_id = N(c, 9);
            spe_play_ways = new List<int>();
            foreach (string w in P(c, 10).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                int v;
                if (int.TryParse(w, out v))
                    spe_play_ways.Add(v);
            }
            use_daoju = N(c, 11) == 1;
            if (game_state >= 2 && game_count >= max_game_count)
                ended_rooms.Add(room_num);
        }

        /// <summary>
        /// "Svr_DaojuPrice": the price of each of the player card's four props (price0^price1^price2^price3)
        /// </summary>
        public static void SetDaojuPrice(string[] c)
        {
            for (int i = 0; i < daoju_price.Length; i++)
                daoju_price[i] = N(c, i);
        }

        /// <summary>
        /// "Svr_FriendGame": gameid^server_id^part_nums(a,b)^diamonds(row;row of a,b)^chatsvr_ip^chatsvr_port
        /// </summary>
        public static void SetFriendGame(string[] c)
        {
            FriendTableSvrInfo info = svr_list.Find(x => x.gameid == P(c, 0));
            if (info == null)
            {
                info = new FriendTableSvrInfo();
                svr_list.Add(info);
            }
            info.gameid = P(c, 0);
            info.server_id = N(c, 1);
            info.part_num_select = Ints(P(c, 2));
            List<int[]> rows = new List<int[]>();
            foreach (string row in P(c, 3).Split(';'))
                rows.Add(Ints(row));
            info.part_num_diamond = rows.ToArray();
            info.chatsvr_ip = P(c, 4);
            info.chatsvr_port = N(c, 5);
        }

        /// <summary>
        /// "Svr_FriendEnd": end score of the room, one user a parameter as "name,image,score,ranking,proxy_code,c0,c1,…"
        /// (c0… the user's stat rows of the end panel).
        /// </summary>
        public static void SetFriendEndScore(string[] c)
        {
            FriendEndScore es = new FriendEndScore();
            int n = c.Length - 3;
            if (n < 0) n = 0;
            es.end_score_count = new int[n][];
            es.user_name = new string[n];
            es.user_image = new string[n];
            es.score = new int[n];
            es.last_ranking = new int[n];
            es.proxy_code = new string[n];
            es.cost_diamond = new int[n];
            es.cost_reddiamond = new int[n];
            es.award_value = new int[n];
            es.cost_way = cost_way;
            es.room_ex_time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            for (int i = 0; i < n; i++)
            {
                string[] u = c[3 + i].Split(',');
                es.user_name[i] = u[0];
                es.user_image[i] = u.Length > 1 ? u[1] : string.Empty;
                es.score[i] = u.Length > 2 ? int.Parse(u[2]) : 0;
                es.last_ranking[i] = u.Length > 3 ? int.Parse(u[3]) : 0;
                es.proxy_code[i] = u.Length > 4 ? u[4] : string.Empty;
                es.end_score_count[i] = new int[5];
                for (int j = 0; j < 5 && 5 + j < u.Length; j++)
                    int.TryParse(u[5 + j], out es.end_score_count[i][j]);
            }
            end_score = es;
            ended_rooms.Add(room_num);
        }

        private static string P(string[] c, int i) { return c.Length > 3 + i ? c[3 + i] : string.Empty; }
        private static int N(string[] c, int i) { int v; return int.TryParse(P(c, i), out v) ? v : 0; }
        private static int[] Ints(string s)
        {
            List<int> l = new List<int>();
            foreach (string w in s.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
                l.Add(int.Parse(w));
            return l.ToArray();
        }

        public static string GetCurFriendTableId() { return room_num; }
        public static string GetCurFriendRoomKeys() { return room_keys; }
        public static int GetGameCount() { return game_count; }
        public static int GetMaxGameCount() { return max_game_count; }
        public static int GetFriendGameState() { return game_state; }
        public static int GetCurDifen() { return difen; }
        public static int GetCurCostWay() { return cost_way; }
        public static int GetCurRoomCost() { return room_cost; }
        public static int GetJoinRoomCost() { return join_cost; }
        public static int GetClubId() { return club_id; }
        public static bool CanUseDaoJu() { return use_daoju; }
        public static bool ReqRegMobile() { return req_mobile; }
        public static int GetPartEndWaitTime() { return part_end_wait; }
        public static int GetNoReadyTimeOut() { return no_ready_timeout; }
        public static List<int> GetSpePlayWays() { return spe_play_ways; }
        public static int[] GetDaojuPrice() { return daoju_price; }
        public static FriendEndScore GetFriendEndScore() { return end_score; }
        public static List<FriendTableSvrInfo> GetFriendTalbeGameList() { return svr_list; }

        public static FriendTableSvrInfo GetFriendTableSvrInfoById(string roomnum)
        {
            return svr_list.Find(x => x.gameid == GetFriendGameId(roomnum));
        }

        /// <summary>
        /// The game of a room number: the current room's game, else the game of that room in the friend hall's list or
        /// in the records.
        /// </summary>
        public static string GetFriendGameId(string roomnum)
        {
            if (roomnum == room_num)
                return friend_gameid;
            FriendRoomObj listed = FrdCenterClient.GetFriendRoomByRoomNum(roomnum);
            if (listed != null)
                return listed.gameid;
            foreach (List<FriendGameReco> list in game_reco.Values)
            {
                FriendGameReco r = list.Find(x => x.room_num == roomnum);
                if (r != null)
                    return r.gameid;
            }
            return friend_gameid;
        }

        public static List<FriendGameReco> GetFriendGameReco(string gameid)
        {
            List<FriendGameReco> list;
            return game_reco.TryGetValue(gameid, out list) ? list : new List<FriendGameReco>();
        }

        /// <summary>
        /// "Svr_FriendGameRecoList": gameid empties that game's finished rooms; "Svr_FriendGameReco": gameid^room_num^
        /// room_info^game_time^room_owner_site^winner_site^users (parted by '|')^scores adds one.
        /// </summary>
        public static void SetFriendGameReco(string[] c)
        {
            if (c[0] == "Svr_FriendGameRecoList")
            {
                game_reco[P(c, 0)] = new List<FriendGameReco>();
                return;
            }
            FriendGameReco r = new FriendGameReco();
            r.gameid = P(c, 0);
            r.room_num = P(c, 1);
            r.room_info = P(c, 2);
            r.game_time = P(c, 3);
            r.room_owner_site = N(c, 4);
            r.winner_site = N(c, 5);
            r.game_user = new List<string>(P(c, 6).Split('|'));
            r.game_score = new List<int>(Ints(P(c, 7)));
            AddFriendGameReco(r);
        }

        public static void AddFriendGameReco(FriendGameReco reco)
        {
            if (!game_reco.ContainsKey(reco.gameid))
                game_reco[reco.gameid] = new List<FriendGameReco>();
            game_reco[reco.gameid].Add(reco);
        }

        public static bool CheckIsGameEnd(string roomnum)
        {
            return ended_rooms.Contains(roomnum);
        }

        public static TableSite GetTableSiteByDSite(int dsite)
        {
            GameTable t = GameClient.GetCurGameTable();
            return t != null ? t.GetTableSiteByDSite(dsite) : null;
        }

        /// <summary>
        /// Display seat of the room owner (display seat 0 is mine), -1 when unknown.
        /// </summary>
        public static int GetRoomOwnerSite()
        {
            GameTable t = GameClient.GetCurGameTable();
            return t != null && owner_site >= 0 ? t.GetDSite(owner_site) : -1;
        }

        public static bool MyIsRoomOwner()
        {
            return GetRoomOwnerSite() == 0;
        }

        /// <summary>
        /// 0: may leave; 1: the game has started, so leaving asks the others to dissolve the room.
        /// </summary>
        public static int CanExitFriendRoom()
        {
            return game_count > 0 || GameClient.IsOnPlaying() ? 1 : 0;
        }

        public static int ClickExitFriendRoom(bool closeroom)
        {
            int ret = CanExitFriendRoom();
            GameClient.GetInstance()?.Send("ExitFriendRoom", closeroom ? 1 : 0);
            return ret;
        }

        /// <summary>
        /// The room's end scores show: the room stays the current one, with its number, state and count, for the end view and
        /// what it starts (the lucky box's end); its back button leaves the room (the game's BackLobby).
        /// </summary>
        public static void GameOverToCloseConnect()
        {
        }

        public static string GetLastChatPlat()
        {
            return cur_chat_platform.ToString();
        }

        public static void ChangeCurChatPlatForm(int platform)
        {
            cur_chat_platform = platform;
        }

        public static string GetWxUserName(int platform = -1) { return wx_user_name; }
        public static string GetWxUserImage(int platform = -1) { return wx_user_image; }

        public static void SetWxUserInfo(string name, string image)
        {
            wx_user_name = name ?? string.Empty;
            wx_user_image = image ?? string.Empty;
            has_wx_user_info = string.IsNullOrEmpty(name) ? 0 : 1;
        }

        public static void InitFriendRoomSet(string roomset)
        {
            room_keys = roomset ?? string.Empty;
        }

        /// <summary>
        /// Asks the server for a new room; 0 when the request went out, 1 without a connection.
        /// </summary>
        public static int CreateFriendRoom(int server_id, int part_select, int di_select, int costway_select, List<int> playway_select,
            bool disable_daoju, bool req_mobile_reg, bool req_gps, int clubid)
        {
            GameClient client = GameClient.GetInstance();
            if (client == null || !client.Send("CreateFriendRoom", server_id, part_select, di_select, costway_select,
                string.Join(",", playway_select == null ? new string[0] : playway_select.ConvertAll(x => x.ToString()).ToArray()),
                disable_daoju ? 1 : 0, req_mobile_reg ? 1 : 0, req_gps ? 1 : 0, clubid))
                return 1;
            req_mobile = req_mobile_reg;
            return 0;
        }

        /// <summary>
        /// 0 when the request went out, 1 without a connection. A join forgets the last room's number until the answer names
        /// the room joined, which may have that number and another game; a relogin goes back to the same room.
        /// </summary>
        public static int LoginFriendRoom(string roomnum, bool relogin = false)
        {
            if (!relogin)
                room_num = string.Empty;
            return GameClient.Request("LoginFriendRoom", roomnum ?? string.Empty, relogin ? 1 : 0);
        }

        public static void ClickReadyOk(bool ready)
        {
            GameClient.GetInstance()?.Send("FriendReady", ready ? 1 : 0);
        }

        public static void click_kick_user(int dsite)
        {
            GameTable t = GameClient.GetCurGameTable();
            if (t != null)
                GameClient.GetInstance()?.Send("KickUser", t.GetRSite(dsite));
        }

        /// <summary>
        /// 0 when the prop is sent, 1 when my diamonds do not pay for it (its price times the count), 2 without a table.
        /// </summary>
        public static int use_daoju_for_site(int dsite, int item, int count)
        {
            if (GameClient.GetMyDiamond() < daoju_price[item] * count)
                return 1;
            GameTable t = GameClient.GetCurGameTable();
            if (t == null)
                return 2;
            GameClient.GetInstance()?.Send("UseDaoju", t.GetRSite(dsite), item, count);
            return 0;
        }

        public static void SetGpsInfo(string gpsinfo)
        {
            GameClient.GetInstance()?.Send("GpsInfo", gpsinfo ?? string.Empty);
        }

        public static void AgreeUserCloseReq(bool agree, int site)
        {
            GameClient.GetInstance()?.Send("FriendRoomClose", agree ? 1 : 0, site);
        }
    }

    /// <summary>
    /// A game that friend rooms can be made for, with its choices.
    /// </summary>
    public class FriendTableSvrInfo
    {
        public string gameid = string.Empty;
        public int server_id;
        public int[] part_num_select = new int[0];
        public int[][] part_num_diamond = new int[0][];
        public string chatsvr_ip = string.Empty;
        public int chatsvr_port;
    }

    /// <summary>
    /// One finished friend room in the record list.
    /// </summary>
    public class FriendGameReco
    {
        public string gameid = string.Empty;
        public string room_num = string.Empty;
        public string room_info = string.Empty;
        public string game_time = string.Empty;
        public List<string> game_user = new List<string>();
        public List<int> game_score = new List<int>();
        public int room_owner_site = -1;
        public int winner_site = -1;
    }

    /// <summary>
    /// The final scores of a friend room.
    /// </summary>
    public class FriendEndScore
    {
        public int[][] end_score_count = new int[0][];
        public int[] score = new int[0];
        public string[] user_name = new string[0];
        public string[] user_image = new string[0];
        public string[] proxy_code = new string[0];
        public int[] last_ranking = new int[0];
        public int[] cost_diamond = new int[0];
        public int[] cost_reddiamond = new int[0];
        public int[] award_value = new int[0];
        public int cost_way;
        public int award_type;
        public int award_obj;
        public string room_ex_time = string.Empty;
    }
}
