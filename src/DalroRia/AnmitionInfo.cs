namespace DalroRia
{
    /// <summary>
    /// A bomb animation over a seat; Ntype is the played shape's value.
    /// </summary>
    public class AnmitionInfo
    {
        public int Nsite;

        public int Ntype;

        public AnmitionInfo(int site, int type)
        {
            this.Nsite = site;
            this.Ntype = type;
        }
    }
}
