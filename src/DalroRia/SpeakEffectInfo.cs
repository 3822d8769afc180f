/*
 * Groups a seat number, a SpakeEffectType and an active flag, all three set by the one
 * constructor.
 */
namespace DalroRia
{
    public class SpeakEffectInfo
    {
        public int Nsite;

        public SpakeEffectType stype;

        public bool Avitve;

        public SpeakEffectInfo(int site, SpakeEffectType type, bool active)
        {
            this.Nsite = site;
            this.stype = type;
            this.Avitve = active;
        }
    }
}
