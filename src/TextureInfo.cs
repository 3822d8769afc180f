/// <summary>
/// Cached texture for one path, tagged with the version it was loaded at.
/// </summary>
internal class TextureInfo
{
    public string url;
    public int version;
    public UnityEngine.Texture2D texture;
    public TextureInfo()
    {
    }
}
