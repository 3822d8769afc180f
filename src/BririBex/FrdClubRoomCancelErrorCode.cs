namespace BririBex
{
    /// <summary>
    /// err_code of closing a club room; 0 is success.
    /// </summary>
    public enum FrdClubRoomCancelErrorCode
    {
        exception = 1,
        roomNotExist = 2,
        clubIsNotMyClub = 3,
        isNotRoomCreator = 4,
        roomHasStart = 5,
        roomHasClose = 6,
    }
}
