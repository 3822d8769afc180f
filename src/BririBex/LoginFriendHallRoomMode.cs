namespace BririBex
{
    /// <summary>
    /// The hall to log in to next (RALREVANRoomPController.SetSaveLoginHallMode): 0 is the
    /// main hall, any other the friend hall; REEN_END goes back to the friend hall after a table ended.
    /// </summary>
    public enum LoginFriendHallRoomMode
    {
        REEN_END = 1,
    }
}
