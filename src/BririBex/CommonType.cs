namespace BririBex
{
    /// <summary>
    /// The play-way options every friend table has: rounds (turn), score limit and who pays.
    /// </summary>
    public enum CommonType
    {
        turn,
        limit,
        Pay,
    }
}
