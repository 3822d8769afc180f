/// <summary>
/// One waiting texture request: target object, path, version, and both callbacks.
/// </summary>
internal class DownloadInfo
{
    public UnityEngine.GameObject go;
    public string path;
    public int version;
    public System.Action<int> callback;
    public System.Action<UnityEngine.GameObject> callbackGo;
    public DownloadInfo()
    {
    }
}
