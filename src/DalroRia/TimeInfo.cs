namespace DalroRia
{
    /// <summary>
    /// Starts or stops a seat's clock: DutTime seconds, Isactive whether it counts down.
    /// </summary>
    public class TimeInfo
    {
        public int Nsite;

        public float DutTime;

        public bool Isactive;

        public TimeInfo(int site, float dutTime, bool isactive)
        {
            this.Nsite = site;
            this.DutTime = dutTime;
            this.Isactive = isactive;
        }
    }
}
