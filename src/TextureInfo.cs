/// <summary>
/// One cached texture, keyed by URL and version. A mismatched version forces a new download.
/// </summary>
internal class TextureInfo
{
    public string urlVriSuf;
    public int versionVriSuf;
    public UnityEngine.Texture2D textureVriSuf;
    public TextureInfo()
    {
    }
}
