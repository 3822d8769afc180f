namespace BririBex
{
    /// <summary>
    /// RALREVANSharePController.copyType: what the share view shares; 1 a replay code.
    /// </summary>
    public enum SharePokerVideoType
    {
        Btn_CopyText = 1,
    }
}
