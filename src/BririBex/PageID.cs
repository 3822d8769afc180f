namespace BririBex
{
    /// <summary>
    /// Mask depths of the hall's pages for SSWYUIMask.Prog_Lock.
    /// </summary>
    public static class PageID
    {
        public const int Award = 20;
    }
}
