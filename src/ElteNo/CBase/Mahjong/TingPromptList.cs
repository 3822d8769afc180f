using System.Collections.Generic;

namespace ElteNo.CBase.Mahjong
{
    /// <summary>
    /// A mahjong tile by its two-digit code: tens the suit (0 … 2 numbered, 1 … 9 as 0 … 8;
    /// 3 the honours), units the tile, e.g. "05", "12", "31".
    /// </summary>
    public class MjCard
    {
        private int code;

        public MjCard(int code)
        {
            this.code = code;
        }

        public int GetCode()
        {
            return code;
        }

        public string GetValue()
        {
            return code.ToString().PadLeft(2, '0');
        }
    }

    /// <summary>
    /// A tile that would win, with its fan and how many of it are still unseen.
    /// </summary>
    public class HuCardItem
    {
        public MjCard hu_card;
        public int fan_count;
        public int leftcard_num;
    }

    /// <summary>
    /// A tile to play out to be ready (ting), with the tiles that would then win.
    /// </summary>
    public class TingPrompt
    {
        public MjCard playout_card;
        public List<HuCardItem> hucard_list = new List<HuCardItem>();
    }

    /// <summary>
    /// The ting hints of my hand, kept by the mahjong table window as the table's messages come:
    /// with a tile to play (3n+2 tiles) the tiles to play out and what each leaves waiting; with
    /// 3n+1 tiles the tiles that would win. Lists are null when there is nothing to show.
    /// </summary>
    public class TingPromptList
    {
        private static readonly object sync = new object();
        private static List<TingPrompt> ting_list = null;
        private static List<HuCardItem> hu_list = null;
        private static string can_not_play = string.Empty;

        public static void SetPrompts(List<TingPrompt> tinglist, List<HuCardItem> hulist, string cannotplay)
        {
            lock (sync)
            {
                ting_list = tinglist;
                hu_list = hulist;
                can_not_play = cannotplay ?? string.Empty;
            }
        }

        public static List<TingPrompt> GetTingPromptList()
        {
            lock (sync)
            {
                return ting_list;
            }
        }

        public static List<HuCardItem> GetHuPromptList()
        {
            lock (sync)
            {
                return hu_list;
            }
        }

        /// <summary>
        /// The tiles of my hand ("05,12,…") whose play would give up the ting; "" without ting.
        /// </summary>
        public static string GetCanNotPlayCard()
        {
            lock (sync)
            {
                return can_not_play;
            }
        }
    }
}
