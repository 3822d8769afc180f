namespace BririBex
{
    /// <summary>
    /// Depths for SSWYUIMask.Lock: a panel's own mask, and the lock that covers everything
    /// while a request is on its way.
    /// </summary>
    public static class MaskDepthEnum
    {
        public const int PanelDepth2 = 20;
        public const int LockDepth = 99;
    }
}
