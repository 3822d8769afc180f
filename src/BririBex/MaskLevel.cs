namespace BririBex
{
    /// <summary>
    /// Depths for SSWYUIMask.Lock, as the alert layer (79) and the loading lock (99) use them.
    /// </summary>
    public enum MaskLevel
    {
        Mid = 79,
        High = 99,
    }
}
