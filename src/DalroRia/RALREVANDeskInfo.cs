namespace DalroRia
{
    /// <summary>
    /// Body of the desk notifications of the poker tables: one seat and the one value that the
    /// notification changes there (shown flag, animation, card count, name, head image or icon).
    /// </summary>
    public class RALREVANDeskInfo
    {
        public int NsiteVriSuf;

        public bool ActicveVriSuf;

        /// <summary>
        /// An AnmiName value; the views index their animation names with it.
        /// </summary>
        public int NAnmitypeVriSuf;

        /// <summary>
        /// Card count of the seat, or a card id for the friend-card notifications; -1 is unknown.
        /// </summary>
        public int PokernumVriSuf = -1;

        public string UsernameVriSuf = string.Empty;

        public string UseridVriSuf = string.Empty;

        public string UserimageVriSuf = string.Empty;

        public int ChatPlatformVriSuf = -1;

        public EventIcon eventIcon = EventIcon.Empty;

        /// <summary>
        /// 0 for chuai, 1 for fanchuai.
        /// </summary>
        public int ChuaiTypeVriSuf;

        public RALREVANDeskInfo(int site, bool active)
        {
            this.NsiteVriSuf = site;
            this.ActicveVriSuf = active;
        }

        public RALREVANDeskInfo(bool active, int pokernum)
        {
            this.NsiteVriSuf = -1;
            this.ActicveVriSuf = active;
            this.PokernumVriSuf = pokernum;
        }

        public RALREVANDeskInfo(int site, AnmiName anmi)
        {
            this.NsiteVriSuf = site;
            this.NAnmitypeVriSuf = (int)anmi;
        }

        public RALREVANDeskInfo(int site, int pokernum)
        {
            this.NsiteVriSuf = site;
            this.PokernumVriSuf = pokernum;
        }

        public RALREVANDeskInfo(int site, EventIcon icon)
        {
            this.NsiteVriSuf = site;
            this.eventIcon = icon;
        }

        public RALREVANDeskInfo(int site, string username)
        {
            this.NsiteVriSuf = site;
            this.UsernameVriSuf = username;
        }

        public RALREVANDeskInfo(int site, string username, string userid, string userimage, int chatPlatform)
        {
            this.NsiteVriSuf = site;
            this.UsernameVriSuf = username;
            this.UseridVriSuf = userid;
            this.UserimageVriSuf = userimage;
            this.ChatPlatformVriSuf = chatPlatform;
        }

        public RALREVANDeskInfo(int site, int chuaiType, bool active)
        {
            this.NsiteVriSuf = site;
            this.ChuaiTypeVriSuf = chuaiType;
            this.ActicveVriSuf = active;
        }
    }
}
