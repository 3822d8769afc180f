namespace DalroRia
{
    /// <summary>
    /// A seat's figure: the seat it looks at or kicks (Targetsite), a shown flag, or a talk text.
    /// </summary>
    public class HeroInfo
    {
        public int Nsite;

        public int Targetsite = -1;

        public bool Active;

        public string Instertingmsg = string.Empty;

        public HeroInfo(int site, int targetsite)
        {
            this.Nsite = site;
            this.Targetsite = targetsite;
        }

        public HeroInfo(int site, bool active)
        {
            this.Nsite = site;
            this.Active = active;
        }

        public HeroInfo(int site, string instertingmsg)
        {
            this.Nsite = site;
            this.Instertingmsg = instertingmsg;
        }
    }
}
