/*
 * Keeps a static, lock-guarded list of the user's friend rooms, which server lines build and
 * update, and sends the hall requests through the GameClient instance. A hall login empties the
 * list and then asks for the hall. Each "Svr_FriendRoom" line then adds, updates or drops one room
 * by its room number, and "Svr_FriendRoomInfo" fills in the seats and scores of a room already
 * listed. Both parsers read field k of a line from c[3 + k] through N, S and Ints, which give 0,
 * an empty string or no items when a field is missing or not a number. A popup advert and a
 * hidden-game grade are kept alongside as plain static values.
 */
using System;
using System.Collections.Generic;

namespace ElteNo.CBase
{
    /// <summary>
    /// The friend-room hall: the user's friend rooms ("Svr_FriendRoom" lines) and its requests.
    /// </summary>
    public class FrdCenterClient
    {
        public enum FriendRoomInfo_GetType
        {
            FriendRoomInfo_UserList = 0,
            FriendRoomInfo_Score = 1,
        }

        /// <summary>
        /// Every read or change of the list itself takes its lock, because the connection's reading
        /// thread changes it while callers read it.
        /// </summary>
        private static List<FriendRoomObj> rooms = new List<FriendRoomObj>();
        private static Friend_Pup_Adban pup_adban = null;
        private static int hidden_grade = 0;

        /// <summary>
        /// When GetInstance returns null, the ?. calls below send nothing.
        /// </summary>
        private static GameClient Client() { return GameClient.GetInstance(); }

        /// <summary>
        /// The friend hall's answer lists every room of the user, so the rooms known before (another user's) go.
        /// </summary>
        public static void LoginFriendRoomHall(int act)
        {
            lock (rooms)
                rooms.Clear();
            Client()?.Send("FriendHall", act);
        }
        public static void LogoutFriendRoomHall() { Client()?.Send("FriendHallOut"); }

        public static void GetFriendRoomInfo(string roomnum, FriendRoomInfo_GetType gtype)
        {
            // A null room number goes out as an empty string.
            Client()?.Send("FriendRoomInfo", roomnum ?? string.Empty, (int)gtype);
        }

        /// <summary>
        /// The rooms as they stand: "Svr_FriendRoom" lines change the list on the connection's reading thread.
        /// </summary>
        public static List<FriendRoomObj> GetCurFriendRoomList() { lock (rooms) return new List<FriendRoomObj>(rooms); }

        public static FriendRoomObj GetFriendRoomByRoomNum(string roomnum)
        {
            // Returns the first room with that number, or null. SetFriendRoom keeps room numbers
            // unique by updating the room it finds instead of adding a second one.
            lock (rooms)
                return rooms.Find(r => r.room_num == roomnum);
        }

        public static void ReMoveFriendRoom(string roomnum)
        {
            // The local entry is removed before the request goes out, so the room leaves the list
            // even when there is no client to send the request.
            lock (rooms)
                rooms.RemoveAll(r => r.room_num == roomnum);
            Client()?.Send("FriendRoomRemove", roomnum ?? string.Empty);
        }

        /// <summary>
        /// "Svr_FriendRoom": room_num^gameid^gamestate^cur_game_count^game_count_max^cur_user_count^user_count_max^owner_uid^owner_uname^
        /// info_step^createroom_cost^di_fen^req_regmobile^cost_way^disable_daoju^chat_platform^club_id^end_time^winner_site^
        /// winner_username^speplay_ways(a,b)^site_userid(a,b)^site_username(a|b)^site_userimg(a|b)^site_score(a,b)
        /// (gamestate -1 drops the room).
        /// </summary>
        public static void SetFriendRoom(string[] c)
        {
            // Field k of the line is c[3 + k], and N(c, k) reads it as a number. For example,
            // room_num is c[3], gamestate N(c, 2) is c[5] and owner_uname is c[11]. A line shorter
            // than four parts gives an empty room number.
            string num = c.Length > 3 ? c[3] : string.Empty;
            FriendRoomObj r = GetFriendRoomByRoomNum(num);
            // Any negative gamestate drops the room. For a room that is not listed, r is null and
            // Remove finds nothing. A missing or unreadable gamestate reads as 0 and keeps the
            // room.
            if (N(c, 2) < 0)
            {
                lock (rooms)
                    rooms.Remove(r);
                return;
            }
            // A new number appends a room. Later lines with that number update the same object in
            // place, so anyone holding the object sees the changes.
            if (r == null)
            {
                r = new FriendRoomObj();
                r.room_num = num;
                lock (rooms)
                    rooms.Add(r);
            }
            r.gameid = c.Length > 4 ? c[4] : string.Empty;
            r.gamestate = N(c, 2);
            r.cur_game_count = N(c, 3);
            r.game_count_max = N(c, 4);
            r.cur_user_count = N(c, 5);
            r.user_count_max = N(c, 6);
            r.owner_uid = N(c, 7);
            r.owner_uname = c.Length > 11 ? c[11] : string.Empty;
            // Ownership is worked out from owner_uid and the current member. With no member it is
            // false.
            r.myIsRoomOwner = GameClient.GetMyMember() != null && r.owner_uid == GameClient.GetMyMember().iUserID;
            r.info_step = N(c, 9);
            r.createroom_cost = N(c, 10);
            r.di_fen = N(c, 11);
            r.req_regmobile = N(c, 12);
            r.cost_way = N(c, 13);
            r.disable_daoju = N(c, 14);
            r.chat_platform = N(c, 15);
            r.club_id = N(c, 16);
            r.end_time = c.Length > 20 ? c[20] : string.Empty;
            // winner_site stays -1 unless the line reaches c[21]; from then on, an unreadable
            // value gives 0.
            r.winner_site = c.Length > 21 ? N(c, 18) : -1;
            r.winner_username = c.Length > 22 ? c[22] : string.Empty;
            // Ints keeps only the numeric parts of "a,b": "3,x,5" gives [3, 5], and a missing
            // field gives an empty array.
            r.speplay_ways = new List<int>(Ints(c, 20));
            r.site_userid = Ints(c, 21);
            // An empty name field gives no names at all, rather than the single empty name that a
            // plain Split would give.
            r.site_username = c.Length > 25 && c[25].Length > 0 ? c[25].Split('|') : new string[0];
            r.site_userimg = c.Length > 26 && c[26].Length > 0 ? c[26].Split('|') : new string[0];
            r.site_score = Ints(c, 24);
        }

        /// <summary>
        /// "Svr_FriendRoomInfo": room_num^gtype^uids(a,b)^names(a|b)^images(a|b), the seats' users (gtype 0); gtype 1 adds
        /// ^scores(a,b)^cost_way^createroom_cost^di_fen^end_time^winner_site. info_step then tells what is known: 1 the users, 2 the scores.
        /// </summary>
        public static void SetFriendRoomInfo(string[] c)
        {
            // Only rooms that a "Svr_FriendRoom" line has listed take seat details; lines for
            // other rooms are ignored.
            FriendRoomObj r = GetFriendRoomByRoomNum(c.Length > 3 ? c[3] : string.Empty);
            if (r == null)
                return;
            int gtype = N(c, 1);
            // Empty entries are dropped before int.Parse, so "4,,9" gives [4, 9]. Names and images
            // are split on '|' as they come, so an empty field gives one empty string.
            r.site_userid = Array.ConvertAll(S(c, 2).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
            r.site_username = S(c, 3).Split('|');
            r.site_userimg = S(c, 4).Split('|');
            if (gtype == (int)FriendRoomInfo_GetType.FriendRoomInfo_Score)
            {
                r.site_score = Array.ConvertAll(S(c, 5).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
                r.cost_way = N(c, 6);
                r.createroom_cost = N(c, 7);
                r.di_fen = N(c, 8);
                r.end_time = S(c, 9);
                r.winner_site = N(c, 10);
                // The winner's name is taken from the names just split: winner_site 1 with names
                // "a|b" gives "b". A seat out of range gives an empty name.
                r.winner_username = r.winner_site >= 0 && r.winner_site < r.site_username.Length ? r.site_username[r.winner_site] : string.Empty;
            }
            // info_step only rises. A user list (gtype 0) sets it to at least 1 and scores (gtype
            // 1) set it to 2; a user list that arrives after the scores leaves it at 2.
            r.info_step = Math.Max(r.info_step, gtype + 1);
        }

        private static string S(string[] c, int i) { return c.Length > 3 + i ? c[3 + i] : string.Empty; }
        /// <summary>
        /// Returns 0 for a missing or non-numeric field, so a caller cannot tell a real 0 from an
        /// absent field.
        /// </summary>
        private static int N(string[] c, int i) { int v; return c.Length > 3 + i && int.TryParse(c[3 + i], out v) ? v : 0; }

        private static int[] Ints(string[] c, int i)
        {
            List<int> l = new List<int>();
            int v;
            if (c.Length > 3 + i)
                foreach (string w in c[3 + i].Split(','))
                    if (int.TryParse(w, out v))
                        l.Add(v);
            return l.ToArray();
        }

        /// <summary>
        /// The banner is kept exactly as it was set, and null means there is none; ClearPupAdBanner
        /// puts it back to null.
        /// </summary>
        public static Friend_Pup_Adban GetPupAdBanner() { return pup_adban; }
        public static void SetPupAdBanner(Friend_Pup_Adban banner) { pup_adban = banner; }
        public static void ClearPupAdBanner() { pup_adban = null; }

        /// <summary>
        /// Above 0 the hall hides the games the user's grade may not see.
        /// </summary>
        public static int GetGameHiddenGrade() { return hidden_grade; }
        public static void SetGameHiddenGrade(int grade) { hidden_grade = grade; }
    }

    /// <summary>
    /// A friend room of the user, as the friend-room hall lists it.
    /// </summary>
    public class FriendRoomObj
    {
        /// <summary>
        /// Strings and arrays start empty rather than null, so a room read before any line fills it
        /// has no null fields.
        /// </summary>
        public string room_num = string.Empty;
        public string gameid = string.Empty;
        public int gamestate;
        public int info_step;
        public int cur_game_count;
        public int game_count_max;
        public int cur_user_count;
        public int user_count_max;
        public int owner_uid;
        public string owner_uname = string.Empty;
        public bool myIsRoomOwner;
        public int cost_way;
        public int createroom_cost;
        public int di_fen;
        public int disable_daoju;
        public int req_regmobile;
        public int chat_platform;
        public int club_id;
        public string end_time = string.Empty;
        /// <summary>
        /// -1 is the value SetFriendRoom also uses when the line is too short to carry a winner
        /// field.
        /// </summary>
        public int winner_site = -1;
        public string winner_username = string.Empty;
        public List<int> speplay_ways = new List<int>();
        public int[] site_userid = new int[0];
        public string[] site_username = new string[0];
        public string[] site_userimg = new string[0];
        public int[] site_score = new int[0];
    }

    /// <summary>
    /// The advert the friend hall pops up.
    /// </summary>
    public class Friend_Pup_Adban
    {
        public string link_url = string.Empty;
        public int pic_vesion;
    }
}
