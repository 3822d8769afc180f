namespace TordaTia
{
    /// <summary>
    /// Size of a WeChat head image, as the last segment of its address (0 is the full 640 size).
    /// </summary>
    public enum IMGSIZE
    {
        Large = 0,
        Min = 46,
        Small = 132,
    }
}
