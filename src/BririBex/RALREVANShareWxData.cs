/*
 * Holds share content behind plain get and set properties. Four constructors cover the no-argument
 * case, title, url, description and icon, the same with an id, and the same with an id and a
 * platform.
 */
namespace BririBex
{
    /// <summary>
    /// Content for a share message. The constructors set the string fields to empty so that unset
    /// ones are never null. The icon has no default and stays null unless one is given.
    /// </summary>
    public class RALREVANShareWxData
    {
        string url;
        string title;
        string description;
        /// <summary>
        /// The icon array is stored as the reference that was passed, not a copy, so later changes
        /// to the caller's array show up here.
        /// </summary>
        byte[] iconarr;
        string id;
        string _token;
        int chatPlatForm;
        #region 扩展
        /// <summary>
        /// Setters store any value, null included, so the empty defaults only hold until a setter
        /// or a constructor argument passes null.
        /// </summary>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public byte[] Iconarr
        {
            get { return iconarr; }
            set { iconarr = value; }
        }
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Token can only be set through this property; every constructor leaves it empty.
        /// </summary>
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }

        public int ChatPlatForm
        {
            get { return chatPlatForm; }
            set { chatPlatForm = value; }
        }

        #endregion
        /// <summary>
        /// Only the strings get defaults; the icon stays null and the platform stays 0.
        /// </summary>
        public RALREVANShareWxData()
        {
            url = string.Empty;
            title = string.Empty;
            description = string.Empty;
            id = string.Empty;
            _token = string.Empty;
        }
        /// <summary>
        /// Fields are first set to empty and then overwritten by the arguments, so a null argument
        /// still ends up null; only id and token, which are not parameters here, keep the empty
        /// default.
        /// </summary>
        public RALREVANShareWxData(string title, string url, string description, byte[] arr)
        {
            this.url = string.Empty;
            this.title = string.Empty;
            this.description = string.Empty;
            id = string.Empty;
            _token = string.Empty;

            this.title = title;
            this.url = url;
            this.description = description;
            iconarr = arr;

        }
        /// <summary>
        /// Same pattern with the id added, so only the token keeps its empty default.
        /// </summary>
        public RALREVANShareWxData(string id, string title, string url, string description, byte[] arr)
        {
            this.url = string.Empty;
            this.title = string.Empty;
            this.description = string.Empty;
            this.id = string.Empty;
            _token = string.Empty;

            this.title = title;
            this.url = url;
            this.id = id;
            this.description = description;
            iconarr = arr;

        }
        /// <summary>
        /// plat sets ChatPlatForm. The other constructors leave it at 0.
        /// </summary>
        public RALREVANShareWxData(string id, int plat, string title, string url, string description, byte[] arr)
        {
            this.url = string.Empty;
            this.title = string.Empty;
            this.description = string.Empty;
            this.id = string.Empty;
            _token = string.Empty;

            this.title = title;
            this.url = url;
            this.id = id;
            this.description = description;
            iconarr = arr;
            chatPlatForm = plat;
        }
    }
}
