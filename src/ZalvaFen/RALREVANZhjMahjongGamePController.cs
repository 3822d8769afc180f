using System.Collections.Generic;

namespace ZalvaFen
{
    /// <summary>
    /// 中捷麻将: the game proxy with the tiles the own seat may kou za or kou gang za on the
    /// current card event.
    /// </summary>
    public class RALREVANZhjMahjongGamePController : ZalvaFenGamePController
    {
        public List<string> CurKouZaCard = new List<string>();

        public List<string> CurKouGangZaCard = new List<string>();

        /// <summary>
        /// No play way of this variant turns the self-draw doubling off, so a self-drawn win
        /// always doubles.
        /// </summary>
        public bool IsZiMoFanDi
        {
            get { return false; }
        }
    }
}
