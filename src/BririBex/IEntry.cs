namespace BririBex
{
    /// <summary>
    /// The program's entry, as RALREVANEntry is.
    /// </summary>
    public interface IEntry
    {
    }
}
