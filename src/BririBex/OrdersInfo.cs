/*
 * Data holder for an exchange order's result; amounts such as the remaining balances are kept as
 * text, and each field starts empty rather than null.
 */
namespace BririBex
{
    /// <summary>
    /// The result of an exchange order.
    /// </summary>
    public class OrdersInfo
    {
        public string id = string.Empty;
        public string style = string.Empty;
        public string ordernumber = string.Empty;
        public string consumptionPangXie = string.Empty;
        public string remainingPangXie = string.Empty;
        public string remainingKLDou = string.Empty;
        public string shopdata = string.Empty;
        public string WXHBValue = string.Empty;
    }
}
