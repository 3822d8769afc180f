namespace BririBex
{
    /// <summary>
    /// A resource fetched by the download manager; RALREVANAbstractDownloadableResources is its base implementation.
    /// </summary>
    public interface SSWYIDownloadableResources
    {
    }
}
