/*
 * Keeps the user's clubs, each with its rooms, its auto room rules and its pages of online users,
 * all built from server lines. The club requests go out through GameClient.Request. A club hall
 * login empties the club list, and "Svr_Club" lines then add, update or drop clubs. The room, room
 * info, auto rule and online user lines attach only to a club already listed and are ignored
 * otherwise. Field k of a line is c[3 + k], which N and S read as 0 or empty when it is missing.
 * Unlike the friend-room list, nothing here takes a lock.
 */
using System.Collections.Generic;

namespace ElteNo.CBase
{
    /// <summary>
    /// The friend clubs of the user ("Svr_Club" lines) and the club requests.
    /// </summary>
    public class FrdClub
    {
        /// <summary>
        /// GetClubList hands out this live list, so callers see, and can change, the same clubs
        /// that the lines update.
        /// </summary>
        private static List<FrdClubObj> clubs = new List<FrdClubObj>();
        private static int cur_club_id = 0;

        public static List<FrdClubObj> GetClubList() { return clubs; }

        public static FrdClubObj GetClubObj(int clubid)
        {
            return clubs.Find(c => c.club_id == clubid);
        }

        /// <summary>
        /// "Svr_Club": club_id^club_name^is_owner^cur_ucount^cur_game_ucount^vstate^codeid^wx_id^club_set(a,b,c,d)
        /// (vstate -1 drops the club)
        /// </summary>
        public static void SetClub(string[] c)
        {
            // club_id is c[3]. The fields that follow come in order: club_name c[4], is_owner
            // c[5], and so on up to club_set c[11].
            int id = N(c, 0);
            FrdClubObj club = GetClubObj(id);
            // A negative vstate drops the club together with its rooms and rules. An unknown id
            // removes nothing.
            if (N(c, 5) < 0)
            {
                clubs.Remove(club);
                return;
            }
            if (club == null)
            {
                club = new FrdClubObj();
                club.club_id = id;
                clubs.Add(club);
            }
            club.club_name = c.Length > 4 ? c[4] : string.Empty;
            // Only 1 counts as owner; 0, any other number and a missing field do not.
            club.isOwner = N(c, 2) == 1;
            club.cur_ucount = N(c, 3);
            club.cur_game_ucount = N(c, 4);
            club.vstate = N(c, 5);
            club.codeid = N(c, 6);
            club.wx_id = S(c, 7);
            // The list is padded to four: "1,2" gives [1, 2, 0, 0]. Lists longer than four keep
            // every number.
            club.club_set = Ints(S(c, 8), 4);
        }

        /// <summary>
        /// "Svr_ClubRoom": club_id^room_num^gameid^gamestate^cur_game_count^game_count_max^user_count_max^atID^is_tg_createroom
        /// (gamestate -1 drops it); the room is made by the club's auto room rule atID.
        /// </summary>
        public static void SetClubRoom(string[] c)
        {
            // Rooms of a club not yet listed are dropped, so the club's "Svr_Club" line has to
            // come first.
            FrdClubObj club = GetClubObj(N(c, 0));
            if (club == null)
                return;
            string num = c.Length > 4 ? c[4] : string.Empty;
            FrdClubRoom room = club.GetFrdClubRoom(num);
            // A negative gamestate drops the room; an unknown room removes nothing.
            if (N(c, 3) < 0)
            {
                club.GetRoomList().Remove(room);
                return;
            }
            if (room == null)
            {
                room = new FrdClubRoom();
                room.club_id = club.club_id;
                room.room_num = num;
                club.GetRoomList().Add(room);
            }
            room.gameid = c.Length > 5 ? c[5] : string.Empty;
            room.gamestate = N(c, 3);
            room.cur_game_count = N(c, 4);
            room.game_count_max = N(c, 5);
            room.user_count_max = N(c, 6);
            // Every room line resets the seats to user_count_max blank slots, with ids 0 and null
            // names and images. Seat data from an earlier "Svr_ClubRoomInfo" is therefore lost
            // until that line is sent again.
            room.site_userid = new int[room.user_count_max];
            room.site_username = new string[room.user_count_max];
            room.site_userimg = new string[room.user_count_max];
            room.site_score = new int[room.user_count_max];
            room.atID = N(c, 7);
            room.is_tg_createroom = N(c, 8) == 1;
            // The room copies the club's auto rule with that atID as it stands right now. A rule
            // that arrives later only reaches the room at the room's next line, and a missing rule
            // gives default settings.
            room.roomPlaySet = club.GetAutoPlaySet(room.atID) ?? new ClubRoomPlaySet();
        }

        /// <summary>
        /// "Svr_ClubRoomInfo": club_id^room_num^uids(a,b)^names(a|b)^images(a|b)^scores(a,b), the seats' users and scores.
        /// </summary>
        public static void SetClubRoomInfo(string[] c)
        {
            FrdClubObj club = GetClubObj(N(c, 0));
            // Both the club and the room must already be listed, or the line is dropped.
            FrdClubRoom room = club != null ? club.GetFrdClubRoom(S(c, 1)) : null;
            if (room == null)
                return;
            // The seat arrays take the length of what is listed, not user_count_max: ids "5,x,7"
            // give [5, 7]. Names are split on '|' as they come, so an empty field gives one empty
            // name.
            room.site_userid = Ints(S(c, 2), 0);
            room.site_username = S(c, 3).Split('|');
            room.site_userimg = S(c, 4).Split('|');
            room.site_score = Ints(S(c, 5), 0);
        }

        /// <summary>
        /// "Svr_ClubAutoPlay": club_id^atID^gameid^part_select_index^di_select_index^cost_way^room_options(a,b)^
        /// speplay_ways(a,b): a club's auto room rule (an empty gameid drops it).
        /// </summary>
        public static void SetClubAutoPlay(string[] c)
        {
            FrdClubObj club = GetClubObj(N(c, 0));
            if (club == null)
                return;
            // The old rule with that atID (c[4]) is removed first. A new line therefore replaces
            // the rule, and a line with an empty gameid only deletes it.
            club.autoplaySetList.RemoveAll(a => a.atID == N(c, 1));
            if (S(c, 2).Length == 0)
                return;
            ClubRoomPlaySet set = new ClubRoomPlaySet();
            set.club_id = club.club_id;
            set.atID = N(c, 1);
            set.gameid = S(c, 2);
            set.part_select_index = N(c, 3);
            set.di_select_index = N(c, 4);
            set.cost_way = N(c, 5);
            set.room_options = Ints(S(c, 6), 0);
            set.speplay_ways = new List<int>(Ints(S(c, 7), 0));
            club.autoplaySetList.Add(set);
        }

        /// <summary>
        /// "Svr_ClubOnlineUsers": club_id^page^then "userid,ustate,wx_name,wx_img" a user.
        /// </summary>
        public static void SetClubOnlineUsers(string[] c)
        {
            FrdClubObj club = GetClubObj(N(c, 0));
            if (club == null)
                return;
            List<FrdClubOnlineUser> list = new List<FrdClubOnlineUser>();
            // Users start at c[5], after club_id (c[3]) and page (c[4]).
            for (int i = 5; i < c.Length; i++)
            {
                // The split makes at most four parts, so commas stay inside the image:
                // "7,1,Ann,a,b" gives the image "a,b".
                string[] f = c[i].Split(new char[] { ',' }, 4);
                FrdClubOnlineUser u = new FrdClubOnlineUser();
                // An unreadable number is left as 0, and the user is still added, even for an
                // empty part.
                int.TryParse(f[0], out u.userid);
                if (f.Length > 1)
                    int.TryParse(f[1], out u.ustate);
                u.wx_name = f.Length > 2 ? f[2] : string.Empty;
                u.wx_img = f.Length > 3 ? f[3] : string.Empty;
                list.Add(u);
            }
            // The page's list is replaced as a whole; other pages stay as they were.
            club.SetOnlineUserList(N(c, 1), list);
        }

        private static string S(string[] c, int i) { return c.Length > 3 + i ? c[3 + i] : string.Empty; }

        /// <summary>
        /// The ints of "a,b,…", at least min of them.
        /// </summary>
        private static int[] Ints(string f, int min)
        {
            List<int> l = new List<int>();
            int v;
            // Non-numeric parts are skipped before padding: "3,x" with min 4 gives [3, 0, 0, 0].
            foreach (string w in f.Split(','))
                if (int.TryParse(w, out v))
                    l.Add(v);
            while (l.Count < min)
                l.Add(0);
            return l.ToArray();
        }

        private static int N(string[] c, int i) { int v; return c.Length > 3 + i && int.TryParse(c[3 + i], out v) ? v : 0; }

        /// <summary>
        /// The club hall's answer lists every club of the user, so the clubs known before (another user's, or ones left since) go.
        /// </summary>
        public static int StartLoginClubHall()
        {
            // The list is cleared before the request, even when the request then fails to go out
            // and answers 1.
            clubs.Clear();
            return GameClient.Request("ClubHall");
        }
        public static void LogOutClubHall(int quittype) { GameClient.Request("ClubHallOut", quittype); }

        /// <summary>
        /// The club requests answer 0 when the request went out, 1 without a connection.
        /// </summary>
        public static int StartChangeClubView(int clubid)
        {
            // The club id is set before the request and kept even when the request answers 1.
            cur_club_id = clubid;
            return GameClient.Request("ClubView", clubid);
        }

        /// <summary>
        /// A null room number goes out as an empty string, here and in the next two requests.
        /// </summary>
        public static int StartLoginClubRoom(string roomnum) { return GameClient.Request("ClubRoomLogin", roomnum ?? string.Empty); }
        public static int StartCloseClubRoom(string roomnum) { return GameClient.Request("ClubRoomClose", roomnum ?? string.Empty); }
        public static int StartGetClubRoomScore(string roomnum) { return GameClient.Request("ClubRoomScore", roomnum ?? string.Empty); }
        public static int StartGetClubOnlineUserList(int clubid, int page) { return GameClient.Request("ClubOnlineUsers", clubid, page); }
        public static int StartGetClubGameRecList(int clubid, int cday, int page) { return GameClient.Request("ClubGameRecList", clubid, cday, page); }
        public static int ClickExitClub(int clubid) { return GameClient.Request("ClubExit", clubid); }

        public static int AddClubAutoPlaySet(int clubid, string gameid, int part_select, int di_select, int costway_select,
            List<int> playway_select, bool disable_daoju, bool req_mobile, bool req_gps)
        {
            // autoplay id 0 makes this call an add rather than a change.
            return ModifyClubAutoPlaySet(clubid, 0, gameid, part_select, di_select, costway_select, playway_select, disable_daoju, req_mobile, req_gps);
        }

        /// <summary>
        /// Sets an auto room rule of the club; autoplay id 0 adds a new one.
        /// </summary>
        public static int ModifyClubAutoPlaySet(int clubid, int autoplay_id, string gameid, int part_select, int di_select, int costway_select,
            List<int> playway_select, bool disable_daoju, bool req_mobile, bool req_gps)
        {
            // Play ways go out as one field, "2,5" for [2, 5], and empty for null or none. The
            // three flags follow it as 1 or 0.
            string ways = playway_select == null ? string.Empty : string.Join(",", playway_select.ConvertAll(x => x.ToString()).ToArray());
            return GameClient.Request("ClubAutoPlaySet", clubid, autoplay_id, gameid ?? string.Empty, part_select, di_select, costway_select, ways,
                disable_daoju ? 1 : 0, req_mobile ? 1 : 0, req_gps ? 1 : 0);
        }

        public static int RemoveClubAutoPlaySet(int clubid, int autoplay_id) { return GameClient.Request("ClubAutoPlayRemove", clubid, autoplay_id); }
    }

    /// <summary>
    /// One friend club.
    /// </summary>
    public class FrdClubObj
    {
        public int club_id;
        public int codeid;
        public string club_name = string.Empty;
        public string wx_id = string.Empty;
        public int chat_platform;
        public bool isOwner;
        public int vstate;
        public int cur_ucount;
        public int cur_game_ucount;
        /// <summary>
        /// Four zeros until a "Svr_Club" line sets it; SetClub always keeps at least four values.
        /// </summary>
        public int[] club_set = new int[4];
        /// <summary>
        /// Rules are replaced by atID through SetClubAutoPlay, and GetAutoPlaySet returns the first
        /// rule with a given id.
        /// </summary>
        public List<ClubRoomPlaySet> autoplaySetList = new List<ClubRoomPlaySet>();
        private List<FrdClubRoom> rooms = new List<FrdClubRoom>();
        /// <summary>
        /// Each page that was requested keeps its own list of users, keyed by page number.
        /// </summary>
        private Dictionary<int, List<FrdClubOnlineUser>> online_pages = new Dictionary<int, List<FrdClubOnlineUser>>();

        /// <summary>
        /// The live list, which SetClubRoom changes in place.
        /// </summary>
        public List<FrdClubRoom> GetRoomList() { return rooms; }

        public FrdClubRoom GetFrdClubRoom(string roomnum)
        {
            return rooms.Find(r => r.room_num == roomnum);
        }

        public ClubRoomPlaySet GetAutoPlaySet(int autoplay_id)
        {
            return autoplaySetList.Find(a => a.atID == autoplay_id);
        }

        public List<FrdClubOnlineUser> GetOnlineUserList(int page)
        {
            List<FrdClubOnlineUser> list;
            // An unknown page gives a fresh empty list that is not stored, so adding to it changes
            // nothing here.
            return online_pages.TryGetValue(page, out list) ? list : new List<FrdClubOnlineUser>();
        }

        public void SetOnlineUserList(int page, List<FrdClubOnlineUser> list)
        {
            online_pages[page] = list;
        }
    }

    /// <summary>
    /// A room of a club.
    /// </summary>
    public class FrdClubRoom
    {
        public int club_id;
        public int atID;
        public string room_num = string.Empty;
        public string gameid = string.Empty;
        public int chat_platform;
        public int gamestate;
        public int cur_game_count;
        public int game_count_max;
        /// <summary>
        /// Sets the length of the seat arrays that each room line creates.
        /// </summary>
        public int user_count_max;
        public int owner_uid;
        public bool is_tg_createroom;
        /// <summary>
        /// Stays a default set when the club has no rule with the room's atID.
        /// </summary>
        public ClubRoomPlaySet roomPlaySet = new ClubRoomPlaySet();
        public int[] site_userid = new int[0];
        public string[] site_username = new string[0];
        public string[] site_userimg = new string[0];
        public int[] site_score = new int[0];
    }

    /// <summary>
    /// The rules a club room is made with (also a club's auto room rule).
    /// </summary>
    public class ClubRoomPlaySet
    {
        public int club_id;
        public int atID;
        public string gameid = string.Empty;
        public int part_select_index;
        public int di_select_index;
        public int cost_way;
        public int[] room_options = new int[0];
        public List<int> speplay_ways = new List<int>();
    }

    public class FrdClubOnlineUser
    {
        public int userid;
        public string wx_name = string.Empty;
        public string wx_img = string.Empty;
        public int ustate;
    }
}
