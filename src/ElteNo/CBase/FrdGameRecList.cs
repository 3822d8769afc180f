/*
 * Keeps the user's game records, the club record pages, and the parts of each record with their
 * replay videos, all filled by "Svr_" lines that answer the Start… requests. A record line goes
 * into a club page only when a "Svr_ClubGameRecPage" line has opened that page first; otherwise it
 * goes into the user's own list. Part lines need their record. Video and step lines need their
 * part, which they find by replay code. Each record's seats are also laid out starting from the
 * user's own seat, and part scores follow the same order.
 */
using System.Collections.Generic;

namespace ElteNo.CBase
{
    /// <summary>
    /// The friend-room game records of the user and of clubs, and the part videos for playback.
    /// Lists come in as the server answers the Start… requests.
    /// </summary>
    public class FrdGameRecList
    {
        /// <summary>
        /// My records in arrival order; a record sent again moves to the end.
        /// </summary>
        private static List<FrdGameRecObj> rec_list = new List<FrdGameRecObj>();
        /// <summary>
        /// Club pages are keyed "clubid,cday,pagenum", so "12,3,0" is club 12, cday 3, page 0.
        /// </summary>
        private static Dictionary<string, List<FrdGameRecObj>> club_pages = new Dictionary<string, List<FrdGameRecObj>>();
        /// <summary>
        /// Page counts are keyed "clubid,cday" and set by each page that is stored.
        /// </summary>
        private static Dictionary<string, int> club_page_count = new Dictionary<string, int>();
        /// <summary>
        /// Parts are indexed by replay code across all records; when a code is seen twice, the last
        /// part wins.
        /// </summary>
        private static Dictionary<string, FrdGameRecPartItem> part_items = new Dictionary<string, FrdGameRecPartItem>();

        /// <summary>
        /// The requests answer 0 when they went out, 1 without a connection.
        /// </summary>
        public static int StartGetGameRecList() { return GameClient.Request("GameRecList"); }
        public static int StartGetGameRecPartInfo(int recid) { return GameClient.Request("GameRecPartInfo", recid); }
        public static int StartGetGameRecPartVideo(string video_code) { return GameClient.Request("GameRecPartVideo", video_code ?? string.Empty); }

        public static List<FrdGameRecObj> GetFrdGameRecList() { return rec_list; }

        public static void AddFrdGameRecObj(FrdGameRecObj rec)
        {
            rec_list.RemoveAll(r => r.recid == rec.recid);
            rec_list.Add(rec);
        }

        public static FrdGameRecObj GetFrdGameRecObj(int recid)
        {
            // My list is searched before the club pages, so a record that appears in both is taken
            // from mine.
            FrdGameRecObj r = rec_list.Find(x => x.recid == recid);
            if (r != null)
                return r;
            foreach (List<FrdGameRecObj> page in club_pages.Values)
            {
                r = page.Find(x => x.recid == recid);
                if (r != null)
                    return r;
            }
            return null;
        }

        /// <summary>
        /// The part of a record whose video has that replay code.
        /// </summary>
        public static FrdGameRecPartItem GetFrdGamePartItem(string video_code)
        {
            FrdGameRecPartItem item;
            return video_code != null && part_items.TryGetValue(video_code, out item) ? item : null;
        }

        public static void AddFrdGamePartItem(FrdGameRecObj rec, FrdGameRecPartItem item)
        {
            // The part takes the record's id and is both listed on the record and indexed by its
            // code. GetFrdGamePartItem and the video lines use that index.
            item.rec_id = rec.recid;
            rec.GetPartItemList().Add(item);
            part_items[item.part_reconum] = item;
        }

        public static int GetGetClubGameRecPageCount(int clubid, int cday)
        {
            int n;
            // Returns 0 when no page of that club and cday has been stored.
            return club_page_count.TryGetValue(clubid + "," + cday, out n) ? n : 0;
        }

        public static List<FrdGameRecObj> GetClubGameRecList(int clubid, int cday, int pagenum)
        {
            List<FrdGameRecObj> list;
            return club_pages.TryGetValue(clubid + "," + cday + "," + pagenum, out list) ? list : new List<FrdGameRecObj>();
        }

        public static void SetClubGameRecList(int clubid, int cday, int pagenum, int pagecount, List<FrdGameRecObj> list)
        {
            // Storing a page also sets the page count for its club and cday, overwriting the count
            // from any earlier page.
            club_pages[clubid + "," + cday + "," + pagenum] = list;
            club_page_count[clubid + "," + cday] = pagecount;
        }

        #region "Svr_" lines of the records
        // Within a field, ',' parts int lists and '|' parts the seats' strings.
        private static string S(string[] c, int i) { return c.Length > 3 + i ? c[3 + i] : string.Empty; }
        /// <summary>
        /// Reads through S, so a missing or non-numeric field gives 0.
        /// </summary>
        private static int N(string[] c, int i) { int v; return int.TryParse(S(c, i), out v) ? v : 0; }
        /// <summary>
        /// An empty field gives no items, where Split would give one empty string.
        /// </summary>
        private static string[] Strs(string f) { return f.Length == 0 ? new string[0] : f.Split('|'); }
        private static int[] Ints(string f)
        {
            List<int> l = new List<int>();
            int v;
            foreach (string w in f.Split(','))
                if (int.TryParse(w, out v))
                    l.Add(v);
            return l.ToArray();
        }

        /// <summary>
        /// "Svr_GameRecList" empties my record list; "Svr_ClubGameRecPage": clubid^cday^pagenum^pagecount empties that page.
        /// </summary>
        public static void ClearGameRecList(string[] c)
        {
            // c[0] is the line's name. Any other line passed here is read as a club page header,
            // with clubid at c[3].
            if (c[0] == "Svr_GameRecList")
                rec_list.Clear();
            else
                SetClubGameRecList(N(c, 0), N(c, 1), N(c, 2), N(c, 3), new List<FrdGameRecObj>());
        }

        /// <summary>
        /// "Svr_GameRec": list^recid^gameid^roomnum^game_time^gamecount^part_num^site_count^owner_site^winner_site^
        /// unames^uids^images^scores^speplayways, by real seat; list "-" is my list, "clubid,cday,pagenum" a club page.
        /// The view arrays start at my seat.
        /// </summary>
        public static void SetGameRec(string[] c)
        {
            FrdGameRecObj r = new FrdGameRecObj();
            r.recid = N(c, 1);
            r.gameid = S(c, 2);
            r.roomnum = S(c, 3);
            r.game_time = S(c, 4);
            r.gamecount = N(c, 5);
            r.part_num = N(c, 6);
            r.site_count = N(c, 7);
            r.owner_site = N(c, 8);
            r.winner_site = N(c, 9);
            r.player_uname = Strs(S(c, 10));
            r.player_uid = Ints(S(c, 11));
            r.player_image = Strs(S(c, 12));
            r.player_score = Ints(S(c, 13));
            r.spePlayWaysItem = new List<int>(Ints(S(c, 14)));
            GameMember me = GameClient.GetMyMember();
            // Finds the user's index among the real seats: uids [5, 8, 9] with the user as 9 gives
            // 2. Not found (-1) and index 0 both give view_site 0.
            int mine = me != null ? System.Array.IndexOf(r.player_uid, me.iUserID) : -1;
            r.view_site = mine > 0 ? mine : 0;
            int n = r.site_count;
            r.view_player_uname = new string[n];
            r.view_play_userid = new string[n];
            r.view_player_image = new string[n];
            // View seat v shows real seat (v + view_site) % site_count. With site_count 3 and
            // view_site 2, view seats 0, 1 and 2 show real seats 2, 0 and 1. Entries missing from
            // the line give empty strings.
            for (int v = 0; v < n; v++)
            {
                int rs = r.GetRSiteByViewSite(v);
                r.view_player_uname[v] = rs < r.player_uname.Length ? r.player_uname[rs] : string.Empty;
                r.view_play_userid[v] = rs < r.player_uid.Length ? r.player_uid[rs].ToString() : string.Empty;
                r.view_player_image[v] = rs < r.player_image.Length ? r.player_image[rs] : string.Empty;
            }
            // A record sent again keeps the parts already fetched for it, which the new object
            // takes over.
            FrdGameRecObj old = GetFrdGameRecObj(r.recid);
            if (old != null)
                r.GetPartItemList().AddRange(old.GetPartItemList());
            // Only a three-part list field that names a stored page goes to that page. "-" or a
            // page never opened puts the record in my list.
            string[] page = S(c, 0).Split(',');
            List<FrdGameRecObj> list;
            if (page.Length == 3 && club_pages.TryGetValue(S(c, 0), out list))
            {
                // A record with the same recid on the page is replaced, and the new one goes to
                // the end.
                list.RemoveAll(x => x.recid == r.recid);
                list.Add(r);
            }
            else
                AddFrdGameRecObj(r);
        }

        /// <summary>
        /// "Svr_GameRecPart": recid^part_reconum^scores (by real seat); a part already listed keeps its video.
        /// </summary>
        public static void SetGameRecPart(string[] c)
        {
            // A part of an unknown record is dropped.
            FrdGameRecObj r = GetFrdGameRecObj(N(c, 0));
            if (r == null)
                return;
            // The part is found on the record by replay code, so a part sent again keeps its
            // object and any video it already has.
            FrdGameRecPartItem item = r.GetPartItemList().Find(x => x.part_reconum == S(c, 1));
            if (item == null)
            {
                item = new FrdGameRecPartItem();
                item.part_reconum = S(c, 1);
                AddFrdGamePartItem(r, item);
            }
            item.part_score = Ints(S(c, 2));
            // Scores are put in view order, as in SetGameRec: view seat v takes the score of real
            // seat GetRSiteByViewSite(v), or 0 when the line has too few scores.
            item.view_part_score = new int[r.site_count];
            for (int v = 0; v < r.site_count; v++)
            {
                int rs = r.GetRSiteByViewSite(v);
                item.view_part_score[v] = rs < item.part_score.Length ? item.part_score[rs] : 0;
            }
        }

        /// <summary>
        /// "Svr_GameRecVideo": part_reconum^game_time^init_data^init_score^site_cards^kou_cards^end_data^end_exdata;
        /// the steps follow as "Svr_GameRecStep" lines.
        /// </summary>
        public static void SetGameRecVideo(string[] c)
        {
            // Only parts already listed take a video.
            FrdGameRecPartItem item = GetFrdGamePartItem(S(c, 0));
            if (item == null)
                return;
            FrdGamePartVideo v = new FrdGamePartVideo();
            v.game_time = S(c, 1);
            v.game_init_data = Ints(S(c, 2));
            v.init_score = Ints(S(c, 3));
            v.site_cards = Strs(S(c, 4));
            v.kou_cards = Strs(S(c, 5));
            v.game_end_data = Ints(S(c, 6));
            v.game_end_exdata = Strs(S(c, 7));
            // A new video, with an empty step list, replaces the old one. Steps therefore have to
            // come after this line; steps sent before it stay with the old video.
            item.part_video = v;
        }

        /// <summary>
        /// "Svr_GameRecStep": part_reconum^cur_action^cur_play_site^cur_card^cur_showhand_index^cur_beishu^is_system_play^
        /// hong4_bomb_site^hand_cards (a seat's cards parted by ',')^putout_cards^showhand_cards (a seat's melds parted by
        /// ';', a meld "cards/hand_type/is_hidden/is_jiagang/from_site/biancard_site/koucard_state" with its cards parted by
        /// ' ' and its koucard_state by ',')^koupai_cards^
        /// site_cur_score^end_mingci_site^cur_system_play^wang_show_site^anA_show_count.
        /// </summary>
        public static void AddGameRecStep(string[] c)
        {
            FrdGameRecPartItem item = GetFrdGamePartItem(S(c, 0));
            if (item == null)
                return;
            FrdGamePartVideoStep st = new FrdGamePartVideoStep();
            st.cur_action = N(c, 1);
            st.cur_play_site = N(c, 2);
            st.cur_card = S(c, 3);
            st.cur_showhand_index = N(c, 4);
            st.cur_beishu = N(c, 5);
            st.is_system_play = N(c, 6);
            st.hong4_bomb_site = N(c, 7);
            // Seats are split on '|' and each seat's cards on ',', with empty parts dropped:
            // "a,b|c" gives [[a, b], [c]].
            string[] hands = Strs(S(c, 8));
            st.hand_cards = new List<string>[hands.Length];
            for (int i = 0; i < hands.Length; i++)
                st.hand_cards[i] = new List<string>(hands[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
            st.putout_cards = Strs(S(c, 9));
            string[] shows = Strs(S(c, 10));
            st.showhand_cards = new List<MjVideoShowHand>[shows.Length];
            for (int i = 0; i < shows.Length; i++)
            {
                st.showhand_cards[i] = new List<MjVideoShowHand>();
                foreach (string meld in shows[i].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    // A meld's fields are split on '/': "a b c/2/1/0/3/-1/1,0" gives cards [a, b,
                    // c], hand_type 2, hidden, not jiagang, from_site 3, biancard_site -1 and
                    // koucard_state [1, 0].
                    string[] f = meld.Split('/');
                    MjVideoShowHand h = new MjVideoShowHand();
                    h.cards = f[0].Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                    int x;
                    // Missing or unreadable fields fall back to 0 for hand_type, false for the
                    // flags, -1 for the two seats and an empty koucard_state.
                    h.hand_type = f.Length > 1 && int.TryParse(f[1], out x) ? x : 0;
                    h.is_hidden = f.Length > 2 && f[2] == "1";
                    h.is_jiagang = f.Length > 3 && f[3] == "1";
                    h.from_site = f.Length > 4 && int.TryParse(f[4], out x) ? x : -1;
                    h.biancard_site = f.Length > 5 && int.TryParse(f[5], out x) ? x : -1;
                    h.koucard_state = f.Length > 6 ? Ints(f[6]) : new int[0];
                    st.showhand_cards[i].Add(h);
                }
            }
            st.koupai_cards = Strs(S(c, 11));
            st.site_cur_score = Ints(S(c, 12));
            st.end_mingci_site = Ints(S(c, 13));
            st.cur_system_play = Ints(S(c, 14));
            st.wang_show_site = Ints(S(c, 15));
            st.anA_show_count = Ints(S(c, 16));
            // Steps are added to the part's current video in the order their lines arrive.
            item.part_video.step_list.Add(st);
        }
        #endregion
    }

    public class FrdGameRecTools
    {
        /// <summary>
        /// A mahjong seat's whole hand for the result: its hand cards with its set-aside cards (two
        /// characters each) put back, in card order.
        /// </summary>
        public static List<string> GetMjHandCards(List<string> hand_cards, string koupai_cards)
        {
            // Works on a copy, so the step's own list is not changed; a null hand gives an empty
            // list.
            List<string> cards = hand_cards != null ? new List<string>(hand_cards) : new List<string>();
            if (!string.IsNullOrEmpty(koupai_cards))
            {
                // Each card is two characters; an odd last character is ignored.
                for (int i = 0; i + 1 < koupai_cards.Length; i += 2)
                    cards.Add(koupai_cards.Substring(i, 2));
                // The hand is sorted by ordinal only when cards were added: hand [3a, 1b] with
                // "2c2d" gives [1b, 2c, 2d, 3a]. Without set-aside cards the hand keeps its given
                // order.
                cards.Sort(string.CompareOrdinal);
            }
            return cards;
        }
    }

    /// <summary>
    /// One finished friend room: its players (by real seat, and in view order from my seat) and parts.
    /// </summary>
    public class FrdGameRecObj
    {
        public int recid;
        public string gameid = string.Empty;
        public string roomnum = string.Empty;
        public string game_time = string.Empty;
        public int gamecount;
        public int part_num;
        public int site_count;
        /// <summary>
        /// -1 until a record line sets it; GetRoomOwnerDSite reads -1 as no owner.
        /// </summary>
        public int owner_site = -1;
        public int winner_site = -1;
        public List<int> spePlayWaysItem = new List<int>();
        public string[] player_uname = new string[0];
        public int[] player_uid = new int[0];
        public string[] player_image = new string[0];
        public int[] player_score = new int[0];
        public string[] view_player_uname = new string[0];
        public string[] view_play_userid = new string[0];
        public string[] view_player_image = new string[0];
        /// <summary>
        /// The user's real seat, which view seat 0 shows; it is 0 when the user is not among the
        /// players.
        /// </summary>
        public int view_site = 0;
        private List<FrdGameRecPartItem> parts = new List<FrdGameRecPartItem>();

        /// <summary>
        /// The live list of parts, which SetGameRec carries over from an older copy of the record
        /// to the new one.
        /// </summary>
        public List<FrdGameRecPartItem> GetPartItemList() { return parts; }

        /// <summary>
        /// Real seat of a seat in view order (view seat 0 is the viewer's own seat).
        /// </summary>
        public int GetRSiteByViewSite(int vsite)
        {
            // With no seats, the view seat is returned unchanged.
            return site_count > 0 ? (vsite + view_site) % site_count : vsite;
        }

        public int GetRoomOwnerDSite()
        {
            // Reverses GetRSiteByViewSite: real owner seat 0 with view_site 2 and 3 seats gives
            // view seat 1. Returns -1 when there are no seats or no owner.
            return site_count > 0 && owner_site >= 0 ? (owner_site - view_site + site_count) % site_count : -1;
        }
    }

    /// <summary>
    /// One part of a record.
    /// </summary>
    public class FrdGameRecPartItem
    {
        public int rec_id;
        public string part_reconum = string.Empty;
        public int[] part_score = new int[0];
        public int[] view_part_score = new int[0];
        /// <summary>
        /// Starts as an empty video, so steps can be added and the video read before any video line
        /// arrives; SetGameRecVideo replaces it.
        /// </summary>
        public FrdGamePartVideo part_video = new FrdGamePartVideo();
    }

    /// <summary>
    /// The video of a part: its start and its steps.
    /// </summary>
    public class FrdGamePartVideo
    {
        public string game_time = string.Empty;
        public int[] game_init_data = new int[0];
        public int[] init_score = new int[0];
        public string[] site_cards = new string[0];
        public string[] kou_cards = new string[0];
        public int[] game_end_data = new int[0];
        public string[] game_end_exdata = new string[0];
        public List<FrdGamePartVideoStep> step_list = new List<FrdGamePartVideoStep>();
    }

    /// <summary>
    /// One step of a part video: who acted and how, and the cards of each seat after it.
    /// </summary>
    public class FrdGamePartVideoStep
    {
        public int cur_action;
        public int cur_play_site;
        public string cur_card = string.Empty;
        public int cur_showhand_index = -1;
        public int cur_beishu;
        public int is_system_play;
        public int hong4_bomb_site = -1;
        /// <summary>
        /// Holds one entry per seat, in the order the step line lists them. This array and the
        /// three card arrays below stay null until AddGameRecStep fills them.
        /// </summary>
        public List<string>[] hand_cards;
        public string[] putout_cards;
        public List<MjVideoShowHand>[] showhand_cards;
        public string[] koupai_cards;
        public int[] site_cur_score = new int[0];
        public int[] end_mingci_site = new int[0];
        public int[] cur_system_play = new int[0];
        public int[] wang_show_site = new int[0];
        public int[] anA_show_count = new int[0];
    }

    /// <summary>
    /// A shown meld in a mahjong video: its cards, kind and the seat it came from.
    /// </summary>
    public class MjVideoShowHand
    {
        public string[] cards = new string[0];
        public int hand_type;
        public bool is_hidden;
        public bool is_jiagang;
        public int from_site = -1;
        public int biancard_site = -1;
        public int[] koucard_state = new int[0];
    }
}
