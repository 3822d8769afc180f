namespace BririBex
{
    /// <summary>
    /// Plain data holder for one inventory item; counts and dates are kept as strings, flags and
    /// prices as ints that start at zero.
    /// </summary>
    public class RALREVANItemInfo
    {
        public string describeVriSuf;
        public string indexVriSuf;
        public string g_nameVriSuf;
        public string all_numVriSuf;
        public string ex1_numVriSuf;
        public string ex2_numVriSuf;
        public string ex1_dateVriSuf;
        public string ex2_dateVriSuf;

        public int buy_price_moneyVriSuf = 0;

        public int buy_price_diamondVriSuf = 0;

        public int group_numVriSuf=0;

        public int can_useVriSuf=0;

        public int can_buyVriSuf=0;

        public int can_sendVriSuf=0;

        public int can_explainVriSuf=0;

        public int has_logVriSuf=0;

        /// <summary>
        /// Only some string fields get string.Empty here; g_nameVriSuf, ex1_dateVriSuf and
        /// ex2_dateVriSuf stay null until assigned.
        /// </summary>
        public RALREVANItemInfo()
        {
            this.describeVriSuf = string.Empty;
            this.indexVriSuf = string.Empty;
            this.all_numVriSuf = string.Empty;
            this.ex1_numVriSuf = string.Empty;
            this.ex2_numVriSuf = string.Empty;
        }
    }
}
