/*
 * Plain data holder for one order's delivery; every field is a string that starts empty, so none
 * reads as null until it is set.
 */
namespace BririBex
{
    /// <summary>
    /// Delivery of one order.
    /// </summary>
    public class ExpressInfo
    {
        public string OrdersID = string.Empty;
        public string OrdersNumber = string.Empty;
        public string CourierCompany = string.Empty;
        public string CourierID = string.Empty;
        public string OrderNote = string.Empty;
        public string PrizeName = string.Empty;
        public string PrizeValue = string.Empty;
    }
}
