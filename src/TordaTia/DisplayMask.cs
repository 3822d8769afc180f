namespace TordaTia
{
    /// <summary>
    /// The console's windows, one bit each, so a mask holds any set of them.
    /// </summary>
    [System.Flags]
    public enum DisplayMask
    {
        CLEAR = 0,
        BUTTON = 1,
        CONSOLE = 2,
        PureMEINFO = 4,
        USERINFO = 8,
        DOWNLOADLIST = 16,
        STATS = 32,
    }
}
