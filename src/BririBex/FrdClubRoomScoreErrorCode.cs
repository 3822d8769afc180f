namespace BririBex
{
    /// <summary>
    /// err_code of asking a club room's scores; 0 is success.
    /// </summary>
    public enum FrdClubRoomScoreErrorCode
    {
        exception = 1,
        roomNotExist = 2,
        clubIsNotMyClub = 3,
        roomHasClose = 4,
    }
}
