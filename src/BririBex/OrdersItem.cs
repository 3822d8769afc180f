/*
 * Data holder for one row of the order list; even numeric or timed values such as PrizeNum,
 * OrdersTime and OrdersState are strings, and every field starts empty rather than null.
 */
namespace BririBex
{
    /// <summary>
    /// One line of the order list.
    /// </summary>
    public class OrdersItem
    {
        public string OrdersID = string.Empty;
        public string OrdersNumber = string.Empty;
        public string PrizeID = string.Empty;
        public string PrizeName = string.Empty;
        public string PrizeValue = string.Empty;
        public string PrizeNum = string.Empty;
        public string OrdersTime = string.Empty;
        public string OrdersState = string.Empty;
        public string Channel = string.Empty;
        public string OrdersIcon = string.Empty;
    }
}
