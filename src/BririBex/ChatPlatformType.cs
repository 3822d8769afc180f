namespace BririBex
{
    /// <summary>
    /// chat_platform values of a hall login.
    /// </summary>
    public static class ChatPlatformType
    {
        public const int SGCHAT_PLATFORM = 1;
    }
}
