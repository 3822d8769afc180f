/*
 * Data holder for one item: text fields as strings, and prices, group count and flags as ints that
 * start at zero.
 */
namespace BririBex
{
    public class RALREVANItemInfo
    {
        public string describe;
        public string index;
        public string g_name;
        public string all_num;
        public string ex1_num;
        public string ex2_num;
        public string ex1_date;
        public string ex2_date;

        public int buy_price_money = 0;

        public int buy_price_diamond = 0;

        public int group_num=0;

        /// <summary>
        /// The can_* and has_log flags are ints, not bools, and start at 0.
        /// </summary>
        public int can_use=0;

        public int can_buy=0;

        public int can_send=0;

        public int can_explain=0;

        public int has_log=0;

        /// <summary>
        /// Only some string fields get string.Empty here; g_name, ex1_date and
        /// ex2_date stay null until assigned.
        /// </summary>
        public RALREVANItemInfo()
        {
            this.describe = string.Empty;
            this.index = string.Empty;
            this.all_num = string.Empty;
            this.ex1_num = string.Empty;
            this.ex2_num = string.Empty;
        }
    }
}
