/*
 * Holds the hall's client-side state in static fields, filled from server lines of the form
 * Name^count^flags^params that arrive as string arrays: c[0] is the line name and parameter i sits
 * at c[3 + i], which SvrLine reads and turns into an empty string or 0 when it is missing or not a
 * number. Each Set method overwrites every field of its class in one pass. The list holders
 * (recharge choices, awards, tickets) pair a header line that starts a new list with item lines
 * that append to the current one, so a header must arrive before its items. Callers read the state
 * through the static fields or the Get methods. LuckCard also sends a message on the game client's
 * connection once its won card was shown.
 */
using System.Collections.Generic;

namespace ElteNo.CBase
{
    public enum USER_STATE
    {
        NONE = 0,
        SITDOWN = 1,
        PLAYING = 2,
        READY = 6,
    }

    public enum HallType
    {
        Hall = 0,
        FriendTableIn = 1,
    }

    /// <summary>
    /// The user's promoter codes and binding.
    /// </summary>
    public class FriendYhCode
    {
        /// <summary>
        /// Stays null until the first Set; after that, Set stores an empty string when the
        /// parameter is missing.
        /// </summary>
        public static string yh_code = null;
        public static string tg_code = null;
        public static int tgcode_state;
        public static string tg_weixin_id = string.Empty;
        public static int tg_grade;
        public static int b_yh_lv;
        public static string mobile = string.Empty;
        public static bool IsRealName;
        public static int no_exbang_day;
        public static int to_noexbang_time;
        public static int to_canexbang_day;

        /// <summary>
        /// "Svr_YhCode": yh_code^tg_code^tgcode_state^tg_weixin_id^tg_grade^b_yh_lv^mobile^is_realname^no_exbang_day^
        /// to_noexbang_time^to_canexbang_day
        /// </summary>
        public static void Set(string[] c)
        {
            // Each field is read by parameter index, so a short line leaves the later string
            // fields empty and the numeric ones 0 instead of throwing.
            yh_code = SvrLine.S(c, 0);
            tg_code = SvrLine.S(c, 1);
            tgcode_state = SvrLine.N(c, 2);
            tg_weixin_id = SvrLine.S(c, 3);
            tg_grade = SvrLine.N(c, 4);
            b_yh_lv = SvrLine.N(c, 5);
            mobile = SvrLine.S(c, 6);
            // Only a parameter of exactly 1 counts as real-name; 0, any other number or a missing
            // value give false.
            IsRealName = SvrLine.N(c, 7) == 1;
            no_exbang_day = SvrLine.N(c, 8);
            to_noexbang_time = SvrLine.N(c, 9);
            to_canexbang_day = SvrLine.N(c, 10);
        }
    }

    /// <summary>
    /// The WeChat share task of the hall.
    /// </summary>
    public class ShareGift
    {
        public static int cur_share_id;
        public static int comefrom_type;
        public static int share_state;
        public static string wxshare_url = string.Empty;
        public static int view_count;
        public static int view_max = 1;
        public static int end_leave_time;
        public static int award_type;
        public static int award_value;

        /// <summary>
        /// "Svr_ShareGift": cur_share_id^comefrom_type^share_state^wxshare_url^view_count^view_max^end_leave_time^award_type^award_value
        /// </summary>
        public static void Set(string[] c)
        {
            // Every field is overwritten, so view_max drops from its initial 1 to 0 when the line
            // lacks that parameter.
            cur_share_id = SvrLine.N(c, 0);
            comefrom_type = SvrLine.N(c, 1);
            share_state = SvrLine.N(c, 2);
            wxshare_url = SvrLine.S(c, 3);
            view_count = SvrLine.N(c, 4);
            view_max = SvrLine.N(c, 5);
            end_leave_time = SvrLine.N(c, 6);
            award_type = SvrLine.N(c, 7);
            award_value = SvrLine.N(c, 8);
        }
    }

    /// <summary>
    /// The money-for-goods exchange offer.
    /// </summary>
    public class MoneyExGoods_State
    {
        public static int show_state;
        public static string end_time = string.Empty;
        public static int pic_version;
        public static List<string> goodsList = new List<string>();

        /// <summary>
        /// "Svr_MoneyExGoods": show_state^end_time^pic_version^goods (parted by '|')
        /// </summary>
        public static void Set(string[] c)
        {
            show_state = SvrLine.N(c, 0);
            end_time = SvrLine.S(c, 1);
            pic_version = SvrLine.N(c, 2);
            // Splitting drops empty pieces, so "a||b|" gives two goods and a missing parameter
            // gives an empty list. The list is replaced, not appended to, so anyone holding the
            // old list still sees the old contents.
            goodsList = new List<string>(SvrLine.S(c, 3).Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries));
        }
    }

    /// <summary>
    /// The recall-old-users task: awards by count of recalled users.
    /// </summary>
    public class UserReCall
    {
        public static int recall_ucount;
        public static int award_type;
        /// <summary>
        /// These arrays start empty rather than null, so Length can be read before the first Set.
        /// </summary>
        public static int[] aword_value = new int[0];
        public static int[] aword_ucount = new int[0];
        public static int[] get_aword_state = new int[0];

        /// <summary>
        /// "Svr_UserReCall": recall_ucount^award_type^aword_value(a,b)^aword_ucount(a,b)^get_aword_state(a,b)
        /// </summary>
        public static void Set(string[] c)
        {
            recall_ucount = SvrLine.N(c, 0);
            award_type = SvrLine.N(c, 1);
            // Each array is parsed on its own by SvrLine.Ints, so "10,20,x" gives {10,20}, and the
            // three lengths are not checked against each other.
            aword_value = SvrLine.Ints(c, 2);
            aword_ucount = SvrLine.Ints(c, 3);
            get_aword_state = SvrLine.Ints(c, 4);
        }
    }

    /// <summary>
    /// The accounts bound to the WeChat identity of the last login.
    /// </summary>
    public class WxLoginAccount
    {
        public static int login_type;
        public static List<string> accountList = new List<string>();
    }

    /// <summary>
    /// The recharge offer the hall shows now.
    /// </summary>
    public class RechargeItem_Yh
    {
        public static bool pup_window;
        public static int cz_yhid;
        public static int cz_type;
        public static int cz_price;
        public static string cz_title = string.Empty;
        public static int next_step;
        public static int img_vesion;

        /// <summary>
        /// "Svr_RechargeYh": pup_window^cz_yhid^cz_type^cz_price^cz_title^next_step^img_vesion
        /// </summary>
        public static void Set(string[] c)
        {
            // pup_window is true only for a parameter of exactly 1.
            pup_window = SvrLine.N(c, 0) == 1;
            cz_yhid = SvrLine.N(c, 1);
            cz_type = SvrLine.N(c, 2);
            cz_price = SvrLine.N(c, 3);
            cz_title = SvrLine.S(c, 4);
            next_step = SvrLine.N(c, 5);
            img_vesion = SvrLine.N(c, 6);
        }
    }

    public class RechargeItem
    {
        public int pay_value;
        public int get_money;
        public int send_money;
    }

    /// <summary>
    /// The recharge choices.
    /// </summary>
    public class RechargeItemList
    {
        public static bool Is_IOS_Cz = false;
        public static bool can_cz_diamond = false;
        public static bool req_realname_identify = false;
        public static int next_vipgrade_cznum;
        /// <summary>
        /// Each Svr_RechargeList line replaces both lists and each Svr_Recharge line appends to one
        /// of them, so the list line must come first for one round of choices to stay apart from
        /// the last.
        /// </summary>
        public static List<RechargeItem> rechargeItemList = new List<RechargeItem>();
        public static List<RechargeItem> diamond_rechargeItemList = new List<RechargeItem>();

        /// <summary>
        /// "Svr_RechargeList": can_cz_diamond^req_realname_identify^next_vipgrade_cznum empties both lists;
        /// "Svr_Recharge": kind (0 money, 1 diamond)^pay_value^get_money^send_money adds a choice.
        /// </summary>
        public static void SetRecharge(string[] c)
        {
            // Parameters 0 to 3 (c[3] to c[6]) are parsed once here for both line kinds. TryParse
            // leaves 0 for a non-number, and the loop stops early on a short line, so missing
            // values are 0 as well.
            int[] v = new int[4];
            for (int i = 0; i < v.Length && 3 + i < c.Length; i++)
                int.TryParse(c[3 + i], out v[i]);
            // c must hold at least one element; any name other than Svr_RechargeList is handled as
            // a choice line.
            if (c[0] == "Svr_RechargeList")
            {
                can_cz_diamond = v[0] == 1;
                req_realname_identify = v[1] == 1;
                next_vipgrade_cznum = v[2];
                rechargeItemList = new List<RechargeItem>();
                diamond_rechargeItemList = new List<RechargeItem>();
                return;
            }
            RechargeItem item = new RechargeItem();
            item.pay_value = v[1];
            item.get_money = v[2];
            item.send_money = v[3];
            (v[0] == 1 ? diamond_rechargeItemList : rechargeItemList).Add(item);
        }

        /// <summary>
        /// Index of the cheapest choice that pays at least num, else of the dearest one.
        /// </summary>
        public static int GetCurRecommendIndex(int num)
        {
            // best holds the index of the smallest pay_value found so far that is at least num.
            // The comparison is strict, so a tie keeps the earlier choice.
            int best = -1;
            for (int i = 0; i < rechargeItemList.Count; i++)
            {
                if (rechargeItemList[i].pay_value >= num && (best < 0 || rechargeItemList[i].pay_value < rechargeItemList[best].pay_value))
                    best = i;
            }
            // With pay values 6, 30, 98: num 20 gives index 1; num 200 matches nothing, so the
            // result is 2, the last entry. An empty list gives -1.
            return best >= 0 ? best : rechargeItemList.Count - 1;
        }
    }

    /// <summary>
    /// Awards won (matches, shares) that the user can fetch.
    /// </summary>
    public class AwardList
    {
        public static string expack_url = string.Empty;
        public static int share_award_money;
        private static List<AwardItem> awards = new List<AwardItem>();

        /// <summary>
        /// Awards of one kind (award_type); all of them for a negative kind.
        /// </summary>
        public static List<AwardItem> GetAwardList(int award_type)
        {
            // A negative kind returns the stored list itself, so a caller's changes show in later
            // reads. Any other kind returns a new list built by FindAll.
            return award_type < 0 ? awards : awards.FindAll(a => a.award_type == award_type);
        }

        public static void SetAwardList(List<AwardItem> list)
        {
            // The passed list is kept, not copied, so later SetAward calls append into the
            // caller's list.
            awards = list;
        }

        /// <summary>
        /// "Svr_AwardList": expack_url^share_award_money empties the list; "Svr_Award": award_id^award_type^award_icon_type^award_icon_id^
        /// award_icon_vesion^goods_id^shop_id^ex_time^ex_pack_count^ex_pack_count_max^req_mobile^match_ranking^
        /// get_time^match_start_time^match_name^award_title adds one.
        /// </summary>
        public static void SetAward(string[] c)
        {
            if (c[0] == "Svr_AwardList")
            {
                // The header starts a new list before reading its two parameters; award lines that
                // arrive before any header go into the previous list.
                awards = new List<AwardItem>();
                expack_url = SvrLine.S(c, 0);
                share_award_money = SvrLine.N(c, 1);
                return;
            }
            AwardItem a = new AwardItem();
            // Parameters are read in the summary's order: numbers at positions 0 to 11, then the
            // four strings from position 12. Missing ones stay 0 or empty.
            a.award_id = SvrLine.N(c, 0);
            a.award_type = SvrLine.N(c, 1);
            a.award_icon_type = SvrLine.N(c, 2);
            a.award_icon_id = SvrLine.N(c, 3);
            a.award_icon_vesion = SvrLine.N(c, 4);
            a.goods_id = SvrLine.N(c, 5);
            a.shop_id = SvrLine.N(c, 6);
            a.ex_time = SvrLine.N(c, 7);
            a.ex_pack_count = SvrLine.N(c, 8);
            a.ex_pack_count_max = SvrLine.N(c, 9);
            a.req_mobile = SvrLine.N(c, 10);
            a.match_ranking = SvrLine.N(c, 11);
            a.get_time = SvrLine.S(c, 12);
            a.match_start_time = SvrLine.S(c, 13);
            a.match_name = SvrLine.S(c, 14);
            a.award_title = SvrLine.S(c, 15);
            awards.Add(a);
        }
    }

    /// <summary>
    /// The parameters of a "Name^count^flags^p0^p1…" line.
    /// </summary>
    internal static class SvrLine
    {
        /// <summary>
        /// Parameters start after the name, count and flags, so parameter i is c[3 + i]; an index
        /// past the end gives an empty string.
        /// </summary>
        public static string S(string[] c, int i) { return c.Length > 3 + i ? c[3 + i] : string.Empty; }
        /// <summary>
        /// A missing or non-numeric parameter gives 0, which cannot be told apart from a 0 that was
        /// sent.
        /// </summary>
        public static int N(string[] c, int i) { int v; return int.TryParse(S(c, i), out v) ? v : 0; }
        public static int[] Ints(string[] c, int i)
        {
            List<int> l = new List<int>();
            int v;
            // A comma list such as "5,,x,7" gives {5, 7}. An empty parameter splits into one empty
            // piece and so yields an empty array.
            foreach (string w in S(c, i).Split(','))
                if (int.TryParse(w, out v))
                    l.Add(v);
            return l.ToArray();
        }
    }

    public class AwardItem
    {
        public int award_id;
        public int award_type;
        public string award_title = string.Empty;
        public int award_icon_type;
        public int award_icon_id;
        public int award_icon_vesion;
        public int goods_id;
        public int shop_id;
        public int ex_time;
        public int ex_pack_count;
        public int ex_pack_count_max;
        public int req_mobile;
        public string get_time = string.Empty;
        public string match_name = string.Empty;
        public string match_start_time = string.Empty;
        public int match_ranking;
    }

    /// <summary>
    /// The match tickets of the user.
    /// </summary>
    public class MatchTicketList
    {
        private static List<MatchTicket> tickets = new List<MatchTicket>();

        /// <summary>
        /// Sort type 0 keeps the server's order, 1 puts the soonest to expire first.
        /// </summary>
        public static List<MatchTicket> GetMatchTicketList(int sort_type)
        {
            // The copy means sorting never reorders the stored list, though the tickets themselves
            // are shared. List.Sort is not stable, so tickets with the same ex_time may swap
            // places. Any sort_type other than 1 keeps the server's order.
            List<MatchTicket> list = new List<MatchTicket>(tickets);
            if (sort_type == 1)
                list.Sort((a, b) => a.ex_time.CompareTo(b.ex_time));
            return list;
        }

        public static void SetMatchTicketList(List<MatchTicket> list)
        {
            tickets = list;
        }

        /// <summary>
        /// "Svr_TicketList" empties the list; "Svr_Ticket": ticket_id^room_id^award_type^award_top^can_rebuy^match_close^
        /// ex_time^gameid^match_req^match_time^ticket_title adds one.
        /// </summary>
        public static void SetTicket(string[] c)
        {
            if (c[0] == "Svr_TicketList")
            {
                // The header reads no parameters and only starts a new list; ticket lines append
                // to whichever list is current.
                tickets = new List<MatchTicket>();
                return;
            }
            MatchTicket t = new MatchTicket();
            // Fields are read in the summary's order; gameid and the three match strings come from
            // positions 7 to 10 as text.
            t.ticket_id = SvrLine.N(c, 0);
            t.room_id = SvrLine.N(c, 1);
            t.award_type = SvrLine.N(c, 2);
            t.award_top = SvrLine.N(c, 3);
            t.can_rebuy = SvrLine.N(c, 4);
            t.match_close = SvrLine.N(c, 5);
            t.ex_time = SvrLine.N(c, 6);
            t.gameid = SvrLine.S(c, 7);
            t.match_req = SvrLine.S(c, 8);
            t.match_time = SvrLine.S(c, 9);
            t.ticket_title = SvrLine.S(c, 10);
            tickets.Add(t);
        }
    }

    public class MatchTicket
    {
        public int ticket_id;
        public string ticket_title = string.Empty;
        public string gameid = string.Empty;
        public int room_id;
        public int award_type;
        public int award_top;
        /// <summary>
        /// Unlike the other strings this has no initial value, so a MatchTicket built by hand holds
        /// null here, while SetTicket always stores a string.
        /// </summary>
        public string match_req;
        public string match_time = string.Empty;
        public int can_rebuy;
        public int match_close;
        public int ex_time;
    }

    /// <summary>
    /// The recharge-match task of the money box (sent with the lobby's phone-bill match notice).
    /// </summary>
    public class Recharge_Match_Task
    {
    }

    /// <summary>
    /// The lucky card draw: its cards and the card won.
    /// </summary>
    public class LuckCard
    {
        private static List<LuckCardItem> items = new List<LuckCardItem>();

        /// <summary>
        /// Returns the stored list itself, not a copy.
        /// </summary>
        public static List<LuckCardItem> GetLuckCardItemList() { return items; }

        public static LuckCardItem GetLuckCardItemById(int id)
        {
            // Gives null when no card has that id; with duplicate ids the first match wins.
            return items.Find(i => i.item_id == id);
        }

        public static void SetLuckCardItemList(List<LuckCardItem> list) { items = list; }

        /// <summary>
        /// "Svr_LuckCard": one "item_id,item_type,item_value" a card.
        /// </summary>
        public static void SetLuckCard(string[] c)
        {
            // A fresh list is built and swapped in at the end, so the old list is never changed
            // and a line with no card parameters clears the cards.
            List<LuckCardItem> list = new List<LuckCardItem>();
            for (int i = 3; i < c.Length; i++)
            {
                // Each parameter from c[3] on is one card. Split always gives at least one piece,
                // so f[0] exists, and a field that is missing or not a number stays 0; "7,2" gives
                // id 7, type 2, value 0.
                string[] f = c[i].Split(',');
                LuckCardItem item = new LuckCardItem();
                int.TryParse(f[0], out item.item_id);
                if (f.Length > 1)
                    int.TryParse(f[1], out item.item_type);
                if (f.Length > 2)
                    int.TryParse(f[2], out item.item_value);
                list.Add(item);
            }
            items = list;
        }

        /// <summary>
        /// The won card was shown; the server credits it.
        /// </summary>
        public static void OnGetLuckCardOk()
        {
            // Nothing is sent when GetInstance gives null.
            GameClient.GetInstance()?.Send("LuckCardOk");
        }
    }

    public class LuckCardItem
    {
        public int item_id;
        public int item_type;
        public int item_value;
    }
}
