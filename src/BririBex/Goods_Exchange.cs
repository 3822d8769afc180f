namespace BririBex
{
    /// <summary>
    /// The exchange being filled in: what, how many, for how much and where it is sent.
    /// </summary>
    public class Goods_Exchange
    {
        public string id = string.Empty;
        public string name = string.Empty;
        public string style = string.Empty;
        public string prizevalue = string.Empty;
        public string num = string.Empty;
        public string inputvalues = string.Empty;
        public string freight = string.Empty;
        public string ShopID = string.Empty;
        public string LandMarks1 = string.Empty;
        public string LandMarks2 = string.Empty;
        public string phone = string.Empty;
        public string address = string.Empty;
    }
}
