namespace BririBex
{
    /// <summary>
    /// This adds nothing to ZalvaFenSoundPlay, so this variant gets its own type without changing
    /// any sound behaviour.
    /// </summary>
    public class RALREVANTuiDaoHuMahjongSoundPlay : ZalvaFenSoundPlay
    {
    }
}
