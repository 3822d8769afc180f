namespace BririBex
{
    /// <summary>
    /// The screen the player is on, as Main.SetCurUiInterFace records it: 1 the hall, 2 the friend hall.
    /// </summary>
    public enum SSWYMainUIInterfaceState
    {
        Hall = 1,
        FriendTableHall = 2,
    }
}
