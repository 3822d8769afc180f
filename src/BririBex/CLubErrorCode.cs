namespace BririBex
{
    /// <summary>
    /// op_code of a club message; 0 is success.
    /// </summary>
    public enum CLubErrorCode
    {
        Exception = 1,
        ClubNotExist = 2,
        ClubAlreadyExist = 3,
    }
}
