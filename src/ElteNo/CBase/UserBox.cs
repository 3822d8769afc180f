using System.Collections.Generic;

namespace ElteNo.CBase
{
    /// <summary>
    /// The user's bag. The server sends it before it answers USERPACK_VIEW (and after a bag action):
    /// "Svr_UserBox" empties it, then one "Svr_BoxGoods" line a kind of goods.
    /// </summary>
    public class UserBox
    {
        private static List<UserBoxGoods> goods = new List<UserBoxGoods>();

        public static List<UserBoxGoods> GetBoxGoodsList()
        {
            lock (goods)
                return new List<UserBoxGoods>(goods);
        }

        public static void ClearBox()
        {
            lock (goods)
                goods.Clear();
        }

        /// <summary>
        /// "Svr_BoxGoods": index^all_num^ex1_num^ex1_date^ex2_num^ex2_date^buy_price_money^buy_price_diamond^
        /// group_num^can_use^can_buy^can_send^can_explain^has_log; an index already held is replaced.
        /// </summary>
        public static void SetBoxGoods(string[] c)
        {
            UserBoxGoods g = new UserBoxGoods();
            g.index = N(c, 0);
            g.all_num = N(c, 1);
            g.ex1_num = N(c, 2);
            g.ex1_date = c.Length > 6 ? c[6] : string.Empty;
            g.ex2_num = N(c, 4);
            g.ex2_date = c.Length > 8 ? c[8] : string.Empty;
            g.buy_price_money = N(c, 6);
            g.buy_price_diamond = N(c, 7);
            g.group_num = N(c, 8);
            g.can_use = N(c, 9);
            g.can_buy = N(c, 10);
            g.can_send = N(c, 11);
            g.can_explain = N(c, 12);
            g.has_log = N(c, 13);
            lock (goods)
            {
                int i = goods.FindIndex(x => x.index == g.index);
                if (i >= 0)
                    goods[i] = g;
                else
                    goods.Add(g);
            }
        }

        private static int N(string[] c, int i) { int v; return c.Length > 3 + i && int.TryParse(c[3 + i], out v) ? v : 0; }
    }

    /// <summary>
    /// One kind of goods in the bag: how many, the two lots that expire and their dates, prices and what
    /// may be done with it (1 allowed).
    /// </summary>
    public class UserBoxGoods
    {
        public int index;
        public int all_num;
        public int ex1_num;
        public string ex1_date = string.Empty;
        public int ex2_num;
        public string ex2_date = string.Empty;
        public int buy_price_money;
        public int buy_price_diamond;
        public int group_num;
        public int can_use;
        public int can_buy;
        public int can_send;
        public int can_explain;
        public int has_log;
    }
}
