namespace BririBex
{
    /// <summary>
    /// Content for a share message. The constructors set the string fields to empty so that unset
    /// ones are never null. The icon has no default and stays null unless one is given.
    /// </summary>
    public class RALREVANShareWxData
    {
        string urlVriSuf;
        string titleVriSuf;
        string descriptionVriSuf;
        byte[] iconarrVriSuf;
        string id;
        string _token;
        int chatPlatForm;
        #region 扩展
        public string UrlVriSuf
        {
            get { return urlVriSuf; }
            set { urlVriSuf = value; }
        }
        public string TitleVriSuf
        {
            get { return titleVriSuf; }
            set { titleVriSuf = value; }
        }
        public string DescriptionVriSuf
        {
            get { return descriptionVriSuf; }
            set { descriptionVriSuf = value; }
        }
        public byte[] IconarrVriSuf
        {
            get { return iconarrVriSuf; }
            set { iconarrVriSuf = value; }
        }
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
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
        public RALREVANShareWxData()
        {
            urlVriSuf = string.Empty;
            titleVriSuf = string.Empty;
            descriptionVriSuf = string.Empty;
            id = string.Empty;
            _token = string.Empty;
        }
        public RALREVANShareWxData(string title, string url, string description, byte[] arr)
        {
            urlVriSuf = string.Empty;
            titleVriSuf = string.Empty;
            descriptionVriSuf = string.Empty;
            id = string.Empty;
            _token = string.Empty;

            titleVriSuf = title;
            urlVriSuf = url;
            descriptionVriSuf = description;
            iconarrVriSuf = arr;

        }
        public RALREVANShareWxData(string id, string title, string url, string description, byte[] arr)
        {
            urlVriSuf = string.Empty;
            titleVriSuf = string.Empty;
            descriptionVriSuf = string.Empty;
            this.id = string.Empty;
            _token = string.Empty;

            titleVriSuf = title;
            urlVriSuf = url;
            this.id = id;
            descriptionVriSuf = description;
            iconarrVriSuf = arr;

        }
        /// <summary>
        /// plat sets ChatPlatForm. The other constructors leave it at 0.
        /// </summary>
        public RALREVANShareWxData(string id, int plat, string title, string url, string description, byte[] arr)
        {
            urlVriSuf = string.Empty;
            titleVriSuf = string.Empty;
            descriptionVriSuf = string.Empty;
            this.id = string.Empty;
            _token = string.Empty;

            titleVriSuf = title;
            urlVriSuf = url;
            this.id = id;
            descriptionVriSuf = description;
            iconarrVriSuf = arr;
            chatPlatForm = plat;
        }
    }
}
