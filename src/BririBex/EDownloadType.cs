namespace BririBex
{
    /// <summary>
    /// Kind of a downloadable resource that has no id in the config; the kind stands as its id.
    /// </summary>
    public enum EDownloadType
    {
        DT_LuaTxt,
    }
}
