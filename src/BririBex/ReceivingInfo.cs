/*
 * Data holder for one delivery address; the id, region parts, name and phone are strings that
 * start empty rather than null.
 */
namespace BririBex
{
    /// <summary>
    /// A delivery address.
    /// </summary>
    public class ReceivingInfo
    {
        public string id = string.Empty;
        public string provinces = string.Empty;
        public string city = string.Empty;
        public string area = string.Empty;
        public string address = string.Empty;
        public string name = string.Empty;
        public string phone = string.Empty;
    }
}
