namespace DalroRia
{
    /// <summary>
    /// Body of the desk notifications of the poker tables: one seat and the one value that the
    /// notification changes there (shown flag, animation, card count, name, head image or icon).
    /// </summary>
    public class RALREVANDeskInfo
    {
        public int Nsite;

        public bool Acticve;

        /// <summary>
        /// An AnmiName value; the views index their animation names with it.
        /// </summary>
        public int NAnmitype;

        /// <summary>
        /// Card count of the seat, or a card id for the friend-card notifications; -1 is unknown.
        /// </summary>
        public int Pokernum = -1;

        public string Username = string.Empty;

        public string Userid = string.Empty;

        public string Userimage = string.Empty;

        public int ChatPlatform = -1;

        public EventIcon eventIcon = EventIcon.Empty;

        /// <summary>
        /// 0 for chuai, 1 for fanchuai.
        /// </summary>
        public int ChuaiType;

        public RALREVANDeskInfo(int site, bool active)
        {
            this.Nsite = site;
            this.Acticve = active;
        }

        public RALREVANDeskInfo(bool active, int pokernum)
        {
            this.Nsite = -1;
            this.Acticve = active;
            this.Pokernum = pokernum;
        }

        public RALREVANDeskInfo(int site, AnmiName anmi)
        {
            this.Nsite = site;
            this.NAnmitype = (int)anmi;
        }

        public RALREVANDeskInfo(int site, int pokernum)
        {
            this.Nsite = site;
            this.Pokernum = pokernum;
        }

        public RALREVANDeskInfo(int site, EventIcon icon)
        {
            this.Nsite = site;
            this.eventIcon = icon;
        }

        public RALREVANDeskInfo(int site, string username)
        {
            this.Nsite = site;
            this.Username = username;
        }

        public RALREVANDeskInfo(int site, string username, string userid, string userimage, int chatPlatform)
        {
            this.Nsite = site;
            this.Username = username;
            this.Userid = userid;
            this.Userimage = userimage;
            this.ChatPlatform = chatPlatform;
        }

        public RALREVANDeskInfo(int site, int chuaiType, bool active)
        {
            this.Nsite = site;
            this.ChuaiType = chuaiType;
            this.Acticve = active;
        }
    }
}
