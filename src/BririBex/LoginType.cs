namespace BririBex
{
    /// <summary>
    /// login_type values of a hall login.
    /// </summary>
    public static class LoginType
    {
        //微信用户号注册
        public const int GUEST_WXINFO = 5;
    }
}
