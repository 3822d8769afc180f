namespace BririBex
{
    /// <summary>
    /// A cell that is only shown or hidden.
    /// </summary>
    public class ObjectResource : DefaultResource
    {
    }
}
