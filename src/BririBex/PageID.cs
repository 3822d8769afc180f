namespace BririBex
{
    /// <summary>
    /// Mask depths of the hall's pages for SSWYUIMask.Lock.
    /// </summary>
    public static class PageID
    {
        public const int Award = 20;
    }
}
