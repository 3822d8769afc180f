/*
 * Tracks one player's concealed mahjong hand and the discards seen during a deal, and recomputes
 * the ting hints after each change. Table messages are handled under a static lock: a deal or a
 * hand line replaces the hand, and a discard is counted in seen and, for seat 0, taken out of the
 * hand; each of these ends in UpdatePrompts. UpdatePrompts counts tiles per code and, depending on
 * the hand size, asks GetHuCards for winning tiles either directly or after each possible discard.
 * GetHuCards tests each candidate with IsWinning and IsSets, which search by changing one counts
 * array and restoring it.
 */
using System.Collections.Generic;
using System.Text;

namespace ElteNo.CBase.Mahjong
{
    /// <summary>
    /// Table window of the mahjong games. It follows the table's messages on their way to the
    /// client queue: the deal 'F' (";"-fields, field 2 my hand), my tiles 'Z' ("0;hand;melds…")
    /// and the plays 'K' ("seat,act,tile", act 0 a discard), and after each change of my hand
    /// works out the ting hints of TingPromptList: a hand wins as four sets (three alike, or a
    /// run of three in one numbered suit) and a pair, the melds already shown aside.
    /// </summary>
    public class MahjongTableWin : TableWin
    {
        /// <summary>
        /// The lock and the state are static, so all table windows share one hand and one seen
        /// array; the lock keeps a message from changing them while another is being processed.
        /// </summary>
        protected static readonly object sync = new object();
        protected static List<int> hand = new List<int>();
        /// <summary>
        /// How many of each tile code 0 to 39 have been seen discarded in this deal, by any seat.
        /// </summary>
        private static int[] seen = new int[40];

        public MahjongTableWin(GameClient gclient, GameTable gtable)
            : base(gclient, gtable)
        {
            // A new window starts with an empty hand, no seen tiles and cleared prompts.
            lock (sync)
            {
                NewPart();
            }
        }

        protected override void On_ClientMessage(char code, string data)
        {
            lock (sync)
            {
                DealClientMessage(code, data);
            }
        }

        private static void NewPart()
        {
            // Fresh objects replace the old ones instead of clearing them.
            hand = new List<int>();
            seen = new int[40];
            TingPromptList.SetPrompts(null, null, null);
        }

        private static void DealClientMessage(char code, string data)
        {
            string[] cells = data.Split(';');
            switch (code)
            {
            //发牌 (0 定位, 1 定庄 are no deal)
            case 'F':
                // A deal line whose first character is '0' or '1' is ignored. Any other deal with
                // at least three fields starts a new deal, so seen is reset, and field 2 becomes
                // the hand.
                if (data.Length > 0 && data[0] != '0' && data[0] != '1' && cells.Length > 2)
                {
                    NewPart();
                    SetHand(cells[2]);
                }
                break;
            //我的牌
            case 'Z':
                // The hand is replaced only when field 0 is "0"; other Z lines are ignored.
                if (cells.Length > 1 && cells[0] == "0")
                    SetHand(cells[1]);
                break;
            //出牌
            case 'K':
                string[] play = data.Split(',');
                int tile;
                // Only act 0 with a tile code in 0 to 39 counts; e.g. "0,0,15" adds one to
                // seen[15].
                if (play.Length > 2 && play[1] == "0" && int.TryParse(play[2], out tile) && tile >= 0 && tile < 40)
                {
                    seen[tile]++;
                    if (play[0] == "0")
                        hand.Remove(tile);
                    UpdatePrompts();
                }
                break;
            }
        }

        private static void SetHand(string cards)
        {
            hand = new List<int>();
            // Non-numbers and codes outside 0 to 39 are dropped, so "11,x,45,12" gives {11,12}.
            foreach (string s in cards.Split(','))
            {
                int tile;
                if (int.TryParse(s, out tile) && tile >= 0 && tile < 40)
                    hand.Add(tile);
            }
            UpdatePrompts();
        }

        private static int[] Count(List<int> tiles)
        {
            int[] counts = new int[40];
            foreach (int t in tiles)
                counts[t]++;
            return counts;
        }

        /// <summary>
        /// True when the counts split into sets and exactly one pair.
        /// </summary>
        public static bool IsWinning(int[] counts)
        {
            int total = 0;
            foreach (int c in counts)
                total += c;
            // A full hand has 3n+2 tiles; any other total cannot win.
            if (total % 3 != 2)
                return false;
            for (int p = 0; p < counts.Length; p++)
            {
                if (counts[p] < 2)
                    continue;
                // Each tile held twice or more is tried as the pair, and the rest must split into
                // sets. For 11,11,12,13,14 the pair 11 leaves the run 12,13,14.
                counts[p] -= 2;
                bool ok = IsSets(counts, 0);
                counts[p] += 2;
                if (ok)
                    return true;
            }
            return false;
        }

        private static bool IsSets(int[] counts, int from)
        {
            int t = from;
            // The lowest tile still held must start a set, since nothing below it remains, so only
            // two choices need trying.
            while (t < counts.Length && counts[t] == 0)
                t++;
            if (t >= counts.Length)
                return true;
            bool ok = false;
            if (counts[t] >= 3)
            {
                counts[t] -= 3;
                ok = IsSets(counts, t);
                counts[t] += 3;
            }
            // A run must stay within one group of ten and below 30: t % 10 <= 6 keeps t+2 at a
            // last digit of at most 8, so 17 cannot start a run.
            if (!ok && t < 30 && t % 10 <= 6 && counts[t + 1] > 0 && counts[t + 2] > 0)
            {
                counts[t]--; counts[t + 1]--; counts[t + 2]--;
                ok = IsSets(counts, t);
                counts[t]++; counts[t + 1]++; counts[t + 2]++;
            }
            return ok;
        }

        /// <summary>
        /// Tiles that complete the 3n+1 hand counts, each with how many of it are unseen.
        /// </summary>
        public static List<HuCardItem> GetHuCards(int[] counts, int[] visible)
        {
            List<HuCardItem> list = new List<HuCardItem>();
            for (int t = 0; t < 37; t++)
            {
                bool numbered = t < 30 && t % 10 <= 8;
                // Codes with last digit 0 to 8 below 30 are always tried. Codes 30 to 36 are tried
                // only when the hand already holds one, and a tile already held four times is
                // skipped.
                if (!numbered && !(t >= 30 && counts[t] > 0) || counts[t] >= 4)
                    continue;
                counts[t]++;
                bool win = IsWinning(counts);
                counts[t]--;
                if (!win)
                    continue;
                HuCardItem item = new HuCardItem();
                item.hu_card = new MjCard(t);
                item.fan_count = 1;
                // Unseen copies are 4 minus those in hand and those seen; with one 15 in hand and
                // two seen, 1 is left. The result never goes below 0.
                int left = 4 - counts[t] - visible[t];
                item.leftcard_num = left < 0 ? 0 : left;
                list.Add(item);
            }
            return list;
        }

        private static void UpdatePrompts()
        {
            int[] counts = Count(hand);
            // A 3n+1 hand is waiting. For 11,11,12,13, adding 11 or 14 wins, so both are listed as
            // winning tiles.
            if (hand.Count % 3 == 1)
            {
                List<HuCardItem> hu = GetHuCards(counts, seen);
                TingPromptList.SetPrompts(null, hu.Count > 0 ? hu : null, null);
                return;
            }
            // A hand of 3n tiles gets no hints.
            if (hand.Count % 3 != 2)
            {
                TingPromptList.SetPrompts(null, null, null);
                return;
            }
            List<TingPrompt> ting = new List<TingPrompt>();
            List<int> keep = new List<int>();
            // Each distinct tile of a 3n+2 hand is tried as the discard, and those that leave a
            // waiting hand are kept with their winning tiles.
            for (int t = 0; t < counts.Length; t++)
            {
                if (counts[t] == 0)
                    continue;
                counts[t]--;
                List<HuCardItem> hu = GetHuCards(counts, seen);
                counts[t]++;
                if (hu.Count == 0)
                    continue;
                TingPrompt tp = new TingPrompt();
                tp.playout_card = new MjCard(t);
                tp.hucard_list = hu;
                ting.Add(tp);
                keep.Add(t);
            }
            StringBuilder cannot = new StringBuilder();
            // When some discard gives a ting, every tile in the hand that is not such a discard is
            // listed once per copy held, joined by commas. When none does, the list stays empty.
            foreach (int t in hand)
            {
                if (ting.Count > 0 && !keep.Contains(t))
                    cannot.Append(cannot.Length > 0 ? "," : string.Empty).Append(new MjCard(t).GetValue());
            }
            TingPromptList.SetPrompts(ting.Count > 0 ? ting : null, null, cannot.ToString());
        }
    }
}
