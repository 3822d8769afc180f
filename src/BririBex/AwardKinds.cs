namespace BririBex
{
    /// <summary>
    /// Kind of a reward as the server numbers it (award_type): 0 diamonds and 1 crabs, as the
    /// friend-table award_type reads them.
    /// </summary>
    public enum AwardKinds
    {
        dizmond = 0,
        crab = 1,
        coin = 2,
        bisaijuan = 3,
        challengA = 4,
        challebgB = 5,
        dizmondBox = 6,
        red_diamond = 7,
    }
}
