/*
 * Data holder for the prize behind a scanned supermarket code; stock, counts, value and timers are
 * all strings that start empty, so the numeric ones must be parsed before use.
 */
namespace BririBex
{
    /// <summary>
    /// The prize of the scanned supermarket code.
    /// </summary>
    public class Supermarket
    {
        public string SupermarketID = string.Empty;
        public string PrizeID = string.Empty;
        public string PrizeName = string.Empty;
        public string PrizeValue = string.Empty;
        public string PrizeIconVer = string.Empty;
        public string PrizeInventory = string.Empty;
        public string BuyPrizeNum = string.Empty;
        public string HaveValue = string.Empty;
        public string SalesTimer = string.Empty;
        public string RemainingTimer = string.Empty;
    }
}
