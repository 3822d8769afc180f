namespace DalroRia
{
    /// <summary>
    /// Cards a seat plays (Data, with the shape value Hvalue, -1 when none is given) or shows
    /// open (mingpaiData).
    /// </summary>
    public class PokerInfo
    {
        public int Nsite;

        public string Data = string.Empty;

        public int Hvalue = -1;

        public string[] mingpaiData;

        public PokerInfo(int site, string data)
        {
            this.Nsite = site;
            this.Data = data;
        }

        public PokerInfo(int site, string data, int hvalue)
        {
            this.Nsite = site;
            this.Data = data;
            this.Hvalue = hvalue;
        }

        public PokerInfo(int site, string[] mingpaiData)
        {
            this.Nsite = site;
            this.mingpaiData = mingpaiData;
        }
    }
}
