namespace BririBex
{
    /// <summary>
    /// What a club message from the hall (On_FriendRoom_Club's act) reports.
    /// </summary>
    public enum CLubAc
    {
        add = 0,
        update = 1,
        change = 2,
        leave = 3,
        frdclubupdate = 4,
        onlineCount = 5,
    }
}
