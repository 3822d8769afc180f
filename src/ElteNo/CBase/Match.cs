/*
 * Holds the client's view of champion matches and related rewards, filled from server lines that
 * arrive as string arrays. MatchRoom sends requests through GameClient, and SetChampMatch turns
 * the replies into ChampMatchObj entries. It adds, updates or drops entries by match_id, and
 * attaches awards and the player's ranking to them. Each match keeps the moment its data arrived,
 * so its countdowns go on from there without new lines. LoginMatch must come first for
 * GetCurChampMatchObj and GetCurGameId to find the current match. The static pre-match result, the
 * lucky wheel boxes and the task award are plain holders that other code sets and reads.
 */
using System.Collections.Generic;

namespace ElteNo.CBase
{
    /// <summary>
    /// The match the user plays in now (from "Svr_Match").
    /// </summary>
    public class MatchInfo
    {
        public bool IsEnd;
        public int cur_gamecount;
        public int cur_difen;
        public int[] last_paiming;
        public int[] last_win_money;
        public int[] last_win_pxie;
        public int award_value;
        public int award_mult;
        public int[] award_mult_base;
        public string[] champion_windata;
        public GameRoom cur_game_room;
        /// <summary>
        /// Static, so one result is shared by every MatchInfo. GetPreMatchResult reads it without
        /// clearing it, so it stays until SetPreMatchResult replaces it, for example with null.
        /// </summary>
        private static PreMatchResult pre_match_result = null;

        /// <summary>
        /// The result of the last match, kept until it is shown.
        /// </summary>
        public static PreMatchResult GetPreMatchResult()
        {
            return pre_match_result;
        }

        public static void SetPreMatchResult(PreMatchResult res)
        {
            pre_match_result = res;
        }
    }

    /// <summary>
    /// The champion matches of the hall.
    /// </summary>
    public class MatchRoom
    {
        /// <summary>
        /// Written only inside SetChampMatch, under a lock on this list; GetChampMatchList hands
        /// out the list itself, not a copy.
        /// </summary>
        private List<ChampMatchObj> matches = new List<ChampMatchObj>();
        /// <summary>
        /// Stays 0 until LoginMatch sets it; while no match has this id, GetCurChampMatchObj
        /// returns null.
        /// </summary>
        private int cur_match_id = 0;

        public List<ChampMatchObj> GetChampMatchList()
        {
            return matches;
        }

        public ChampMatchObj GetMatchObj(int match_id)
        {
            // List.Find returns the first entry with the id, or null when there is none.
            return matches.Find(m => m.match_id == match_id);
        }

        public ChampMatchObj GetCurChampMatchObj()
        {
            return GetMatchObj(cur_match_id);
        }

        public string GetCurGameId()
        {
            ChampMatchObj m = GetCurChampMatchObj();
            // Falls back to GlobalVar.GAME_ID when the current match is unknown, for example
            // before LoginMatch or after a match line removed it.
            return m != null ? m.gameid : GlobalVar.GAME_ID;
        }

        public void UpdateChampMatchList()
        {
            // Because of the null-conditional call, nothing is sent and no error is raised when
            // GetInstance returns null; the other senders below work the same way.
            GameClient.GetInstance()?.Send("ChampMatchList");
        }

        public void ViewChampMatch(int match_id)
        {
            GameClient.GetInstance()?.Send("ChampMatchView", match_id);
        }

        /// <summary>
        /// Signs up for a match, paying with the tickets given ("-" for none).
        /// </summary>
        public void ClickMatchSignUp(int match_id, string tickets)
        {
            // Both null and empty tickets become "-", so the field sent is never empty.
            GameClient.GetInstance()?.Send("ChampMatchSignUp", match_id, string.IsNullOrEmpty(tickets) ? "-" : tickets);
        }

        public void ClickMatchQuit(int match_id)
        {
            GameClient.GetInstance()?.Send("ChampMatchQuit", match_id);
        }

        public void ClickMatchGiveUp(int match_id)
        {
            GameClient.GetInstance()?.Send("ChampMatchGiveUp", match_id);
        }

        public void LoginMatch(int match_id)
        {
            // The id is stored before sending, so the current match is known before any reply
            // arrives.
            cur_match_id = match_id;
            GameClient.GetInstance()?.Send("ChampMatchLogin", match_id);
        }

        /// <summary>
        /// Parameter i maps to c[3 + i], since the first three entries are not fields. A missing
        /// entry gives an empty string: for example, i = 2 with c.Length 5 reads nothing.
        /// </summary>
        private static string S(string[] c, int i) { return c.Length > 3 + i ? c[3 + i] : string.Empty; }
        /// <summary>
        /// A missing or non-numeric field gives 0, never an exception.
        /// </summary>
        private static int N(string[] c, int i) { int v; return int.TryParse(S(c, i), out v) ? v : 0; }
        /// <summary>
        /// Keeps only the comma-separated parts that parse: for example, "3,x,5" gives [3, 5], and
        /// an empty string gives an empty array.
        /// </summary>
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
        /// The matches' "Svr_" lines. "Svr_ChampMatchList" empties the list. "Svr_ChampMatch": match_id^gameid^
        /// match_name^match_state^user_mstate^bm_type^bm_value^bm_state^bm_user_count^match_start_time^start_leave_time^
        /// signup_leave_time^start_signup_time^part_start_time^match_time_long^set_to_top^can_show_award_ranking^
        /// rule_set (rows parted by ';')^award_desc^adbann_setting^bm_notify (match_state -1 drops the match).
        /// "Svr_ChampAward": match_id^then "mc_start,mc_end,aw_type,aw_value,aw_desc" an award. "Svr_ChampRanking":
        /// match_id^cur_part_round^cur_round_gamecount^left_tablecount^live_count^my_ranking^my_score^rise_ranking^
        /// rise_score^cur_difen^table_ranking.
        /// </summary>
        public void SetChampMatch(string[] c)
        {
            // The whole update runs under one lock on the list, so two SetChampMatch calls never
            // interleave.
            lock (matches)
            {
                // c[0] names the line, so c must hold at least one entry. A list line only clears
                // the list; matches come back as later match lines arrive.
                if (c[0] == "Svr_ChampMatchList")
                {
                    matches.Clear();
                    return;
                }
                // Looked up once for all three kinds of line; N(c, 0) reads c[3], the match_id.
                ChampMatchObj m = GetMatchObj(N(c, 0));
                if (c[0] == "Svr_ChampMatch")
                {
                    // A missing state reads as 0, so only an explicit negative number removes. For
                    // an unknown match, Remove gets null and changes nothing.
                    if (N(c, 3) < 0)
                    {
                        matches.Remove(m);
                        return;
                    }
                    if (m == null)
                    {
                        m = new ChampMatchObj();
                        m.match_id = N(c, 0);
                        matches.Add(m);
                    }
                    m.gameid = S(c, 1);
                    m.match_name = S(c, 2);
                    // The casts accept any number; one with no named member is kept as an unnamed
                    // enum value.
                    m.match_state = (ChampMatch_State)N(c, 3);
                    m.user_mstate = (UserChMatch_State)N(c, 4);
                    m.bm_type = N(c, 5);
                    m.bm_value = N(c, 6);
                    m.bm_state = N(c, 7);
                    m.bm_user_count = N(c, 8);
                    m.match_start_time = S(c, 9);
                    m.start_leave_time = N(c, 10);
                    m.signup_leave_time = N(c, 11);
                    m.start_signup_time = N(c, 12);
                    m.part_start_time = N(c, 13);
                    m.match_time_long = N(c, 14);
                    // Resets the base that the countdown getters subtract from, so each new line
                    // restarts them from the server's numbers.
                    m.counted = System.DateTime.Now;
                    m.set_to_top = N(c, 15);
                    // Only exactly 1 counts as true.
                    m.can_show_award_ranking = N(c, 16) == 1;
                    List<int[]> rows = new List<int[]>();
                    // Empty rows are dropped: for example, "1,2;3,4;" gives [[1,2],[3,4]].
                    foreach (string row in S(c, 17).Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
                        rows.Add(Ints(row));
                    m.rule_set = rows.ToArray();
                    m.award_desc = S(c, 18);
                    m.adbann_setting = S(c, 19);
                    m.bm_notify = S(c, 20);
                    return;
                }
                // Award and ranking lines for a match not yet listed are ignored.
                if (m == null)
                    return;
                if (c[0] == "Svr_ChampAward")
                {
                    // Each award line replaces the whole list rather than adding to it.
                    m.awarditemList = new List<Match_Award_Item>();
                    // The loop starts at 4 because c[3] holds the match_id.
                    for (int i = 4; i < c.Length; i++)
                    {
                        // The limit of 5 keeps any commas after the fourth in aw_desc: for
                        // example, "1,3,2,500,Gold, bonus" gives aw_desc "Gold, bonus".
                        string[] f = c[i].Split(new char[] { ',' }, 5);
                        Match_Award_Item a = new Match_Award_Item();
                        // Only up to the first four parts are parsed as numbers; fields with no
                        // value left stay 0.
                        int[] v = Ints(string.Join(",", f, 0, f.Length < 4 ? f.Length : 4));
                        a.mc_start = v.Length > 0 ? v[0] : 0;
                        a.mc_end = v.Length > 1 ? v[1] : 0;
                        a.aw_type = v.Length > 2 ? v[2] : 0;
                        a.aw_value = v.Length > 3 ? v[3] : 0;
                        a.aw_desc = f.Length > 4 ? f[4] : string.Empty;
                        m.awarditemList.Add(a);
                    }
                    return;
                }
                // Any line name other than the three above lands here. The ranking object is
                // filled in place, so a reference already held sees the new values.
                ChampMatch_Ranking r = m.champmatch_Ranking;
                r.cur_part_round = N(c, 1);
                r.cur_round_gamecount = N(c, 2);
                r.left_tablecount = N(c, 3);
                r.live_count = N(c, 4);
                r.my_ranking = N(c, 5);
                r.my_score = N(c, 6);
                r.rise_ranking = N(c, 7);
                r.rise_score = N(c, 8);
                r.cur_difen = N(c, 9);
                r.table_ranking = Ints(S(c, 10));
            }
        }
    }

    /// <summary>
    /// One champion match. Times are seconds (minutes for the sign-up start), counted by the server; the seconds left
    /// to the start, to the sign-up and to the part's start go on counting from then (the sign-up's down to 0).
    /// </summary>
    public class ChampMatchObj
    {
        public int match_id;
        public string match_name = string.Empty;
        public string gameid = string.Empty;
        public ChampMatch_State match_state;
        public UserChMatch_State user_mstate;
        public int bm_type;
        public int bm_value;
        public int bm_state;
        public int bm_user_count;
        public string bm_notify = string.Empty;
        public int[][] rule_set = new int[0][];
        public string award_desc = string.Empty;
        public string adbann_setting = string.Empty;
        public int set_to_top;
        public bool can_show_award_ranking;
        public string match_start_time = string.Empty;
        public int start_leave_time;
        public int signup_leave_time;
        public int start_signup_time;
        public int part_start_time;
        public int match_time_long;
        public ChampMatch_Ranking champmatch_Ranking = new ChampMatch_Ranking();
        public List<Match_Award_Item> awarditemList = new List<Match_Award_Item>();

        /// <summary>
        /// Set when the object is created and again by every match line; the countdowns measure
        /// from it.
        /// </summary>
        internal System.DateTime counted = System.DateTime.Now;

        /// <summary>
        /// Whole seconds since counted, truncated: for example, 30.7 s gives 30.
        /// </summary>
        private int Passed() { return (int)(System.DateTime.Now - counted).TotalSeconds; }
        /// <summary>
        /// Goes below zero once the start has passed: for example, 120 counted 150 s ago gives -30.
        /// </summary>
        public int GetStartLeaveTime() { return start_leave_time - Passed(); }
        /// <summary>
        /// Clamped at 0, so the same case gives 0.
        /// </summary>
        public int GetSignUpLeaveTime() { return System.Math.Max(0, signup_leave_time - Passed()); }
        /// <summary>
        /// Returned as received; unlike the start and part times, this value and the match length
        /// do not count down.
        /// </summary>
        public int GetStartSignUpTime() { return start_signup_time; }
        public int GetGamePartStartTime() { return part_start_time - Passed(); }
        public int GetMatchTimeLong() { return match_time_long; }
    }

    /// <summary>
    /// My place in a running match.
    /// </summary>
    public class ChampMatch_Ranking
    {
        public int cur_part_round;
        public int cur_round_gamecount;
        public int left_tablecount;
        public int live_count;
        public int my_ranking;
        public int my_score;
        public int rise_ranking;
        public int rise_score;
        public int cur_difen;
        public int[] table_ranking = new int[0];
    }

    /// <summary>
    /// The award of the places mc_start to mc_end.
    /// </summary>
    public class Match_Award_Item
    {
        public int mc_start;
        public int mc_end;
        public int aw_type;
        public int aw_value;
        public string aw_desc = string.Empty;
    }

    /// <summary>
    /// Values follow member order from 0, so the server's numbers map by position. Inserting or
    /// reordering members changes every value after that point.
    /// </summary>
    public enum ChampMatch_State
    {
        Match_Init, ALERTED, PLAYNOTIFIED, TRYPLAY, Champ_running, Champ_MATCH_STATE_PAY, Champ_MATCH_STATE_RANKING,
        Champ_MATCH_STATE_SETTLEMENT, SETTLEMEDIA, LOWERRANK, LsitR, LsitR_1, LsitR_2, LsitR_3, Match_III_Start, Match_III_End,
        TYPE_MATCH_UPCOMING, TYPE_MATCH_OVER_ROUND, TYPE_MATCH_OVER, Wait_W, Wait_X, Wait_Y, Wait_Z, END,
    }

    /// <summary>
    /// Also numbered by position from 0, so edits need the same care.
    /// </summary>
    public enum UserChMatch_State
    {
        CM_USRSTATE_INVALID, CM_USRSTATE_LOBBY, CM_USRSTATE_IN, CM_USRSTATE_OUT, CM_USRSTATE_ERROO, ChMATCH_SetOut,
        Not_Start, UnStart, NOTICED, READYED, STARTED, TRYPLAY, OnPlay, InGame, Traced, FREEZE, GRADE, STOPEP, OUTED, Kickout,
        Finish, End, END, ULTIMATESTAGE, NOCHAMPIONS, Max_Matchs, MENOJION, ALREADYJION,
        TYPE_USER_IN, TYPE_USER_WAITE, TYPE_USER_POSITION, TYPE_USER_OUT_ROUND, TYPE_USER_OUT,
        USER_CM_STATE_WAIT_IN, USER_CM_STATE_GAMING, USER_CM_STATE_WAIT_TO_BASE, USER_CM_STATE_WAIT_OUT, USER_CM_STATE_RANKING,
    }

    /// <summary>
    /// The challenge task offered at the end of a part: items to choose (name, cost, awards by step).
    /// </summary>
    public class LpRenWu
    {
        public string rw_name = string.Empty;
        /// <summary>
        /// The arrays start empty rather than null.
        /// </summary>
        public int[] rw_cost = new int[0];
        public int[][] rw_award = new int[0][];
        public int[] rw_award_type = new int[0];
        public int rw_state;
        public int rw_curvalue;
        public int rw_gamecount;
        public int cur_gamecount;
        public int cur_item_selected;
        public int cur_award;
        public int cur_award_type;
        public int[] req_lpticket = new int[0];
        private int part_end_award;

        /// <summary>
        /// The award the last part gave, 0 when none; taken once.
        /// </summary>
        public int GetPartEndAward()
        {
            // Reads and clears in one step, so a second call returns 0 until SetPartEndAward runs
            // again.
            int a = part_end_award;
            part_end_award = 0;
            return a;
        }

        public void SetPartEndAward(int award)
        {
            part_end_award = award;
        }

        public void ReSetLpResult()
        {
            // Clears only the progress values; the task definition, rw_state and the selected item
            // stay.
            rw_curvalue = 0;
            cur_gamecount = 0;
            cur_award = 0;
        }
    }

    /// <summary>
    /// The lucky wheel, turned by played parts, and its task boxes.
    /// </summary>
    public class LuckWheel
    {
        public int wh_type;
        public int cur_value;
        public int gamecount;
        public int award_type;
        public bool can_show;
        /// <summary>
        /// Stays -1 until other code sets it.
        /// </summary>
        public int final_award = -1;
        private List<FrdTaskBoxItem> box_items = new List<FrdTaskBoxItem>();

        public int GetFinalAward() { return final_award; }
        public List<FrdTaskBoxItem> GetFrdTaskBoxItemList() { return box_items; }

        /// <summary>
        /// The task boxes from parameter "from" on, one "aw_type,aw_num,aw_odds,aw_goodsid,img_version,aw_image,aw_name" each.
        /// </summary>
        public void SetBoxItems(string[] c, int from)
        {
            // Built in a new list and swapped in at the end, so a list taken earlier from
            // GetFrdTaskBoxItemList keeps the old items.
            List<FrdTaskBoxItem> list = new List<FrdTaskBoxItem>();
            for (int i = from; i < c.Length; i++)
            {
                // The limit of 7 keeps commas inside aw_name.
                string[] f = c[i].Split(new char[] { ',' }, 7);
                FrdTaskBoxItem item = new FrdTaskBoxItem();
                // int.TryParse sets 0 on failure, so a bad or missing number leaves 0 in its own
                // place and the other fields keep theirs.
                int[] v = new int[5];
                for (int k = 0; k < 5 && k < f.Length; k++)
                    int.TryParse(f[k], out v[k]);
                item.aw_type = v[0];
                item.aw_num = v[1];
                item.aw_odds = v[2];
                item.aw_goodsid = v[3];
                item.img_version = v[4];
                item.aw_image = f.Length > 5 ? f[5] : string.Empty;
                item.aw_name = f.Length > 6 ? f[6] : string.Empty;
                list.Add(item);
            }
            box_items = list;
        }
    }

    public class FrdTaskBoxItem
    {
        public int aw_type;
        public int aw_num;
        public int aw_odds;
        public int aw_goodsid;
        public string aw_name = string.Empty;
        public string aw_image = string.Empty;
        public int img_version;
    }

    /// <summary>
    /// The VIP month card ("Svr_VipMonthCard": left_day^vip_days^buy_price^first_money^day_money^today_money^all_money).
    /// </summary>
    public class VipMonthCard
    {
        public int left_day;
        public int vip_days;
        public int buy_price;
        public int first_money;
        public int day_money;
        public int today_money;
        public int all_money;
    }
}
