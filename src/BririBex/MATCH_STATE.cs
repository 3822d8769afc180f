namespace BririBex
{
    /// <summary>
    /// Points in a match's ChampMatch_State: from MID (running) on it can no longer be given up.
    /// </summary>
    public enum MATCH_STATE
    {
        MID = (int)ElteNo.CBase.ChampMatch_State.Champ_running,
    }
}
