namespace BririBex
{
    /// <summary>
    /// The chat platform of a friend room, as the server numbers it.
    /// </summary>
    public enum ChatPlatform
    {
        CP_WX = 0,
        CP_QQ = 1,
        CP_YYB = 2,
        CP_BX = 3,
    }
}
