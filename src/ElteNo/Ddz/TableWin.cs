using System.Collections.Generic;
using System.Text;
using ElteNo.CBase;

namespace ElteNo.Ddz
{
    public class GlobalVar
    {
        public static void InitGameID()
        {
            ElteNo.CBase.GlobalVar.GAME_ID = "ddz";
        }
    }

    /// <summary>
    /// Table window of the card games (Ddz, and the Jzd games and Wangsan that derive from it). It
    /// follows the table's messages on their way to the client queue: my hand ('Z' seat 0, or the
    /// deal 'F'), the bottom cards ('G'), each play ('K' "seat cards;shape;rank;bomb", a lone seat
    /// digit is a pass). From that it tips cards to play and counts the cards still out.
    /// Card ids: 1..52 are suit * 13 + point (point 1 = A … 13 = K), 53 the small and 54 the
    /// big joker.
    /// </summary>
    public class TableWin : ElteNo.CBase.TableWin
    {
        private static readonly object sync = new object();
        private static List<int> hand = new List<int>();
        private static List<int> last_play = new List<int>();
        private static int last_site = -1;
        private static bool[] played = new bool[55];
        private static int[] dipai = new int[0];

        public TableWin(ElteNo.CBase.GameClient gclient, GameTable gtable)
            : base(gclient, gtable)
        {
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
            hand = new List<int>();
            last_play = new List<int>();
            last_site = -1;
            played = new bool[55];
            dipai = new int[0];
        }

        private static void DealClientMessage(char code, string data)
        {
            switch (code)
            {
            //发牌
            case 'F':
                NewPart();
                hand = ParseCards(data.Replace(';', ','));
                break;
            //底牌
            case 'G':
                string[] cells = data.Split(',');
                if (cells.Length > 4)
                    dipai = ParseCards(cells[2] + "," + cells[3] + "," + cells[4]).ToArray();
                break;
            //我的牌
            case 'Z':
                string mine = data.Split(';')[0];
                if (mine == "0")
                    hand = new List<int>();
                else if (mine != "-1")
                    hand = ParseCards(mine);
                break;
            //出牌
            case 'K':
                if (data.Length < 2)
                    break;
                List<int> cards = ParseCards(data.Split(';')[0].Substring(1));
                if (cards.Count == 0)
                    break;
                last_play = cards;
                last_site = data[0] - '0';
                foreach (int c in cards)
                {
                    played[c] = true;
                    if (last_site == 0)
                        hand.Remove(c);
                }
                break;
            }
        }

        public static List<int> ParseCards(string str)
        {
            List<int> cards = new List<int>();
            foreach (string s in str.Split(','))
            {
                int c;
                if (int.TryParse(s.Trim(), out c) && c >= 1 && c <= 54)
                    cards.Add(c);
            }
            return cards;
        }

        /// <summary>
        /// Order of a card in play: 3 … K, A, 2, small joker, big joker (3 … 17).
        /// </summary>
        public static int GetCardRank(int card)
        {
            if (card == 53)
                return 16;
            if (card == 54)
                return 17;
            int point = (card - 1) % 13 + 1;
            return point <= 2 ? point + 13 : point;
        }

        /// <summary>
        /// The cards that still count against me: 大王, 小王, 2, A, K, Q not in my hand and not yet
        /// played, then for each bottom card 1 once it has been played.
        /// </summary>
        public static int[] Get_Remember_Cards()
        {
            lock (sync)
            {
                int[] counts = new int[9];
                for (int card = 1; card <= 54; card++)
                {
                    int slot = 17 - GetCardRank(card);
                    if (slot < 6 && !played[card] && !hand.Contains(card))
                        counts[slot]++;
                }
                for (int i = 0; i < 3 && i < dipai.Length; i++)
                    counts[6 + i] = played[dipai[i]] ? 1 : 0;
                return counts;
            }
        }

        /// <summary>
        /// Cards to raise around the one just picked: those of my hand that, with it, beat the last
        /// play of another seat (the same shape, higher; else a bomb); when I lead, all my cards of
        /// its rank. "" when nothing fits. The cards already raised (selected) do not change it.
        /// </summary>
        public static string GetNotifyCards(int card, string selected)
        {
            lock (sync)
            {
                List<int> mine = new List<int>(hand);
                if (!mine.Contains(card))
                    mine.Add(card);
                List<int> lead = last_site > 0 ? last_play : null;
                if (lead == null)
                    return JoinCards(mine.FindAll(c => GetCardRank(c) == GetCardRank(card)));
                return JoinCards(FindBeat(mine, lead, card));
            }
        }

        /// <summary>
        /// Cards to keep raised out of a wide selection: what beats the last play of another seat,
        /// or when I lead, the longest straight in it (five cards and more).
        /// </summary>
        public static string GetNotifyCards(string selected)
        {
            lock (sync)
            {
                List<int> sel = ParseCards(selected ?? string.Empty);
                List<int> lead = last_site > 0 ? last_play : null;
                if (lead == null)
                    return JoinCards(LongestStraight(sel, 1, 5));
                return JoinCards(FindBeat(sel, lead, 0));
            }
        }

        private static string JoinCards(List<int> cards)
        {
            StringBuilder sb = new StringBuilder();
            foreach (int c in cards)
            {
                if (sb.Length > 0)
                    sb.Append(',');
                sb.Append(c);
            }
            return sb.ToString();
        }

        private static Dictionary<int, List<int>> ByRank(List<int> cards)
        {
            Dictionary<int, List<int>> ranks = new Dictionary<int, List<int>>();
            foreach (int c in cards)
            {
                int r = GetCardRank(c);
                if (!ranks.ContainsKey(r))
                    ranks[r] = new List<int>();
                ranks[r].Add(c);
            }
            return ranks;
        }

        /// <summary>
        /// Cards a rank of the play when it is n of a kind (length 1) or a run of consecutive ranks
        /// 3 … A (singles from five, pairs from three, triples from two); 0 for any other shape.
        /// </summary>
        private static int GetShape(List<int> cards, out int length, out int top)
        {
            Dictionary<int, List<int>> ranks = ByRank(cards);
            length = ranks.Count;
            top = 0;
            int low = 99;
            int width = cards.Count / length;
            foreach (KeyValuePair<int, List<int>> r in ranks)
            {
                if (r.Value.Count != width)
                    return 0;
                top = r.Key > top ? r.Key : top;
                low = r.Key < low ? r.Key : low;
            }
            if (length == 1)
                return width;
            int minLength = width == 1 ? 5 : (width == 2 ? 3 : 2);
            if (width > 3 || top > 14 || top - low != length - 1 || length < minLength)
                return 0;
            return width;
        }

        private static bool IsRocket(List<int> cards)
        {
            return cards.Count == 2 && cards.Contains(53) && cards.Contains(54);
        }

        /// <summary>
        /// The lowest play out of cards (holding card must, unless 0) that beats lead: the same
        /// shape higher, else a bomb (higher than a bombing lead), else the rocket.
        /// </summary>
        private static List<int> FindBeat(List<int> cards, List<int> lead, int must)
        {
            if (IsRocket(lead))
                return new List<int>();
            int length, top;
            int width = GetShape(lead, out length, out top);
            bool bomb = length == 1 && width == 4;
            Dictionary<int, List<int>> ranks = ByRank(cards);
            if (width > 0 && !bomb)
            {
                for (int t = top + 1; t <= (length > 1 ? 14 : 17); t++)
                {
                    List<int> run = new List<int>();
                    for (int r = t - length + 1; r <= t && run != null; r++)
                    {
                        if (ranks.ContainsKey(r) && ranks[r].Count >= width)
                            run.AddRange(ranks[r].GetRange(0, width));
                        else
                            run = null;
                    }
                    if (run != null && (must == 0 || Take(run, must)))
                        return run;
                }
            }
            for (int r = 3; r <= 15; r++)
            {
                if (ranks.ContainsKey(r) && ranks[r].Count == 4 && (!bomb || r > top) && (must == 0 || ranks[r].Contains(must)))
                    return new List<int>(ranks[r]);
            }
            if (ranks.ContainsKey(16) && ranks.ContainsKey(17) && (must == 0 || must >= 53))
                return new List<int> { 53, 54 };
            return new List<int>();
        }

        /// <summary>
        /// Puts card must into the run in place of one of its rank; false when its rank is not in it.
        /// </summary>
        private static bool Take(List<int> run, int must)
        {
            if (run.Contains(must))
                return true;
            int i = run.FindIndex(c => GetCardRank(c) == GetCardRank(must));
            if (i < 0)
                return false;
            run[i] = must;
            return true;
        }

        private static List<int> LongestStraight(List<int> cards, int width, int minLength)
        {
            Dictionary<int, List<int>> ranks = ByRank(cards);
            List<int> best = new List<int>();
            List<int> run = new List<int>();
            for (int r = 3; r <= 15; r++)
            {
                if (r <= 14 && ranks.ContainsKey(r) && ranks[r].Count >= width)
                {
                    run.AddRange(ranks[r].GetRange(0, width));
                    continue;
                }
                if (run.Count >= minLength * width && run.Count > best.Count)
                    best = run;
                run = new List<int>();
            }
            return best;
        }
    }
}
