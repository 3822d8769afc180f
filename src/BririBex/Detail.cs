namespace BririBex
{
    /// <summary>
    /// One mall prize as the shop server lists it, every value kept as the server's text.
    /// </summary>
    public class Detail
    {
        public string PrizeID = string.Empty;
        public string PrizeName = string.Empty;
        public string PrizeValue = string.Empty;
        public string PrizeType = string.Empty;
        public string LImageVersion = string.Empty;
        public string SImageVersion = string.Empty;
        public string BImageVersion = string.Empty;
        public string DImageVersion = string.Empty;
        public string Sales = string.Empty;
        public string Inventory = string.Empty;
        public string Clicks = string.Empty;
        public string SalesValue = string.Empty;
        public string SalesTimer = string.Empty;
        public string SalesRemainingTimer = string.Empty;
        public string PrizeVirtual = string.Empty;
        public string Note = string.Empty;
        public string ShareNote = string.Empty;
        public string ShareReward = string.Empty;
        public string SupplierID = string.Empty;
        public string Evaluation = string.Empty;
        public string Frequency = string.Empty;
        public string LimitOfdays = string.Empty;
        public string AgreementPrice = string.Empty;

        /// <summary>
        /// Folder of the prize images; PrizeID and the image name follow it.
        /// </summary>
        public string url
        {
            get { return RALREVANEntry.getIconPath + "/jpImg/"; }
        }
    }
}
