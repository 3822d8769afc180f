namespace BririBex
{
    /// <summary>
    /// One prize of a mall list page.
    /// </summary>
    public class Goods
    {
        public string PrizeID = string.Empty;
        public string PrizeName = string.Empty;
        public string PrizeValue = string.Empty;
        public string PrizeType = string.Empty;
        public string PrizeIcon = string.Empty;
        public string Frequency = string.Empty;
        public string SalesValue = string.Empty;
        public string SalesTimer = string.Empty;

        /// <summary>
        /// Folder of the prize images; PrizeID and the image name follow it.
        /// </summary>
        public string url
        {
            get { return RALREVANEntry.getIconPath + "/jpImg/"; }
        }
    }
}
