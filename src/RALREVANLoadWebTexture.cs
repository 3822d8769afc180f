/// <summary>
/// Caches web textures per path and version and groups concurrent requests for the same path. One
/// shared instance is reached through Instance.
/// </summary>
public class RALREVANLoadWebTexture
{
    public UnityEngine.GameObject obj;
    public UnityEngine.GameObject goTemp;
    /// <summary>
    /// Created lazily by Instance.
    /// </summary>
    private static RALREVANLoadWebTexture _instance;
    /// <summary>
    /// The WWW whose progress Progress reports. Each loading coroutine sets it when it starts, and
    /// the timeout handlers clear it.
    /// </summary>
    private UnityEngine.WWW currentDownloader;
    /// <summary>
    /// Maps each path to its loaded texture. A hit also needs the same version; a different version
    /// starts a new download, and the new entry overwrites the old one.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, TextureInfo> _dict;
    /// <summary>
    /// Set to true once the special-item coroutine resumes. Prog_CheckTimeOut stops watching when
    /// it sees this.
    /// </summary>
    private bool isWWWOK;
    /// <summary>
    /// Real time at which the current special-item request started.
    /// </summary>
    private float startTime;
    private System.Action<int> aCallback;
    /// <summary>
    /// Timeout in seconds for special-item loads. It is read from text entry 260031 and defaults to
    /// 10.
    /// </summary>
    private int distance;
    /// <summary>
    /// Maps each path to the requests waiting on one shared download. While a key is present, a
    /// download for that path is in flight, and new requests for it join the list.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DownloadInfo>> downloadingRes;
    /// <summary>
    /// Maps each path to the WWW that currently owns it. A coroutine whose request is no longer
    /// listed here discards its result.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, UnityEngine.WWW> activeRequests;
    /// <summary>
    /// Time.time of the latest grouped download start. CheckTimeOut measures 10 seconds from it, so
    /// every new start restarts the window for all pending paths.
    /// </summary>
    private float currentTime;
    /// <summary>
    /// The single special-item request. Each call to LoadTextureSpecialItem replaces it.
    /// </summary>
    private UnityEngine.WWW www;
    public static RALREVANLoadWebTexture Instance
    {
        // Creates the instance on first access, with no locking.
        get
        {
            if (_instance == null)
                _instance = new RALREVANLoadWebTexture();
            return _instance;
        }
    }
    public RALREVANLoadWebTexture()
    {
        _dict = new System.Collections.Generic.Dictionary<string, TextureInfo>();
        this.downloadingRes = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DownloadInfo>>();
        this.activeRequests = new System.Collections.Generic.Dictionary<string, UnityEngine.WWW>();
    }
    /// <summary>
    /// Preloads a texture into _dict with no GameObject. Requests are not grouped, so two calls for
    /// the same path start two downloads.
    /// </summary>
    public void SilentDownLoadTexture2D(string path, int version, System.Action<int> callback = null)
    {
        if (path.Equals(string.Empty))
            return;
        // Cache hit only when the version matches; the callback then gets 1 at once.
        if (_dict.ContainsKey(path) && _dict[path].version == version)
        {
            if (callback != null)
                callback(1);
            return;
        }
        UnityEngine.WWW request;
        if (version == -1)
        {
            request = new UnityEngine.WWW(path);
        }
        else
        {
            request = BririBex.RALREVANCachingMng.LoadFromCacheOrDownload(path, path + "?time=" + System.DateTime.Now.ToString("yyyyMMddhhmmss"), version);
        }
        Main.instance.StartCoroutine(this.SilentLoadTexture(request, version, path, callback));
    }
    private System.Collections.IEnumerator SilentLoadTexture(UnityEngine.WWW www, int version, string path, System.Action<int> callback = null)
    {
        this.currentDownloader = www;
        yield return www;
        if (www.error == null)
        {
            string url = www.url;
            // Cuts the URL at the last '?' so the cache key drops the timestamp, e.g.
            // "a.png?time=X" becomes "a.png".
            if (www.url.Contains("?"))
                url = www.url.Substring(0, www.url.LastIndexOf('?'));
            BririBex.RALREVANCachingMng.CacheFile(url, www.bytes, version, false);
            TextureInfo info = new TextureInfo();
            info.url = path;
            info.version = version;
            info.texture = www.texture;
            if (_dict.ContainsKey(path))
                _dict[path] = info;
            else
                _dict.Add(path, info);
            if (callback != null)
                callback(1);
        }
        else if (callback != null)
        {
            // On error the callback gets 0 and _dict is left unchanged.
            callback(0);
        }
    }
    public void LoadTexture2D(UnityEngine.GameObject go, string path, int version, System.Action<int> callback = null, System.Action<UnityEngine.GameObject> callBackGo = null)
    {
        if (go == null || path.Equals(string.Empty))
            return;
        if (_dict.ContainsKey(path) && _dict[path].version == version)
        {
            // Adds a UITexture when go has none, as the download paths do.
            UITexture cachedTexture = go.GetComponent<UITexture>();
            if (cachedTexture == null)
                cachedTexture = go.AddComponent<UITexture>();
            cachedTexture.mainTexture = _dict[path].texture;
            if (callback != null)
                callback(1);
            return;
        }
        DownloadInfo info = new DownloadInfo();
        info.go = go;
        info.path = path;
        info.version = version;
        info.callback = callback;
        info.callbackGo = callBackGo;
        // The path is already downloading, so this request only joins the waiting list. When that
        // download finishes, a joined request gets callbackGo but not callback; callback is only
        // used if CheckTimeOut reissues it.
        if (this.downloadingRes.ContainsKey(path))
        {
            this.downloadingRes[path].Add(info);
            return;
        }
        // The first request is also placed in the list. On success its object gets the texture
        // twice, and its callbackGo runs through the list.
        System.Collections.Generic.List<DownloadInfo> list = new System.Collections.Generic.List<DownloadInfo>();
        list.Add(info);
        this.downloadingRes.Add(path, list);
        UnityEngine.WWW request;
        if (version == -1)
        {
            request = new UnityEngine.WWW(path);
        }
        else
        {
            request = BririBex.RALREVANCachingMng.LoadFromCacheOrDownload(path, path + "?time=" + System.DateTime.Now.ToString("yyyyMMddhhmmss"), version);
        }
        // Marks this request as the owner of the path, so a superseded coroutine can tell it lost.
        this.activeRequests[path] = request;
        Main.instance.StartCoroutine(this.LoadTexture(request, go, version, path, callback, callBackGo));
        // Restarts the 10-second timeout. Removing the handler before adding it keeps a single
        // subscription.
        this.currentTime = UnityEngine.Time.time;
        Main.updateEvent -= new System.Action(this.CheckTimeOut);
        Main.updateEvent += new System.Action(this.CheckTimeOut);
    }
    private void CheckTimeOut()
    {
        // Example: with currentTime 3.0, this runs on the first frame where Time.time is above
        // 13.0.
        if (!(UnityEngine.Time.time - this.currentTime > 10))
            return;
        Main.updateEvent -= new System.Action(this.CheckTimeOut);
        // Nothing is pending, so the watch simply stops.
        if (this.downloadingRes.Count <= 0)
        {
            return;
        }
        System.Collections.Generic.List<System.Collections.Generic.List<DownloadInfo>> pending = new System.Collections.Generic.List<System.Collections.Generic.List<DownloadInfo>>();
        foreach (System.Collections.Generic.List<DownloadInfo> list in this.downloadingRes.Values)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                // Targets whose GameObject was destroyed compare equal to null and are dropped
                // before the retry.
                if (list[i].go == null)
                {
                    list.RemoveAt(i);
                }
            }
            pending.Add(list);
        }
        // The map must be cleared before the loads are reissued. Otherwise LoadTexture2D
        // would only append each request to its old list, and no new download would start.
        this.downloadingRes.Clear();
        for (int i = 0; i < pending.Count; i++)
        {
            System.Collections.Generic.List<DownloadInfo> list = pending[i];
            // Lists emptied by that pruning are skipped.
            if (list == null || list.Count <= 0)
                continue;
            UnityEngine.WWW old;
            // Disposes the stalled request and removes it from activeRequests. If its coroutine
            // resumes, the ownership check fails and it exits without touching any targets.
            if (this.activeRequests.TryGetValue(list[0].path, out old))
            {
                if (this.currentDownloader == old)
                    this.currentDownloader = null;
                old.Dispose();
                this.activeRequests.Remove(list[0].path);
            }
            // The first reissued call creates a new list and download; the calls after it join
            // that list. Each reissue also restarts the timer and subscribes the watch again.
            for (int j = 0; j < list.Count; j++)
            {
                DownloadInfo info = list[j];
                if (info.go != null)
                {
                    this.LoadTexture2D(info.go, info.path, info.version, info.callback, info.callbackGo);
                }
            }
        }
    }
    public void LoadTextureSpecialItem(UnityEngine.GameObject go, string path, int version, System.Action<int> callback = null)
    {
        string text = BririBex.RALREVANTextManager.Instance.GetByID("260031");
        if (string.IsNullOrEmpty(text))
        {
            text = "10";
        }
        // The entry must be an integer string; "15" gives a 15-second timeout.
        this.distance = System.Convert.ToInt32(text);
        if (go == null || path.Equals(string.Empty))
            return;
        if (_dict.ContainsKey(path) && _dict[path].version == version)
        {
            go.GetComponent<UITexture>().mainTexture = _dict[path].texture;
            if (callback != null)
                callback(1);
            return;
        }
        if (version == -1)
        {
            this.www = new UnityEngine.WWW(path);
        }
        else
        {
            this.www = BririBex.RALREVANCachingMng.LoadFromCacheOrDownload(path, path + "?time=" + System.DateTime.Now.ToString("yyyyMMddhhmmss"), version);
        }
        // Resets the completion flag and the clock, and subscribes the watch once.
        this.isWWWOK = false;
        this.startTime = UnityEngine.Time.realtimeSinceStartup;
        Main.updateEvent -= new System.Action(this.Prog_CheckTimeOut);
        Main.updateEvent += new System.Action(this.Prog_CheckTimeOut);
        Main.instance.StartCoroutine(this.LoadTexture(go, version, path, callback));
    }
    /// <summary>
    /// Stops once the coroutine has resumed. Otherwise, after distance seconds of real time it
    /// disposes www and sets it to null; the coroutine sees the null and reports 0. Example:
    /// starting at 100.0 with distance 10, disposal happens once real time passes 110.0.
    /// </summary>
    private void Prog_CheckTimeOut()
    {
        if (this.isWWWOK)
        {
            Main.updateEvent -= new System.Action(this.Prog_CheckTimeOut);
            return;
        }
        if (UnityEngine.Time.realtimeSinceStartup - this.startTime <= distance)
            return;
        if (this.www != null)
        {
            this.www.Dispose();
            this.www = null;
        }
        this.currentDownloader = null;
        Main.updateEvent -= new System.Action(this.Prog_CheckTimeOut);
    }
    private System.Collections.IEnumerator LoadTexture(UnityEngine.GameObject go, int version, string path, System.Action<int> callback = null)
    {
        // Captures the request at the start so that a later replacement can be detected.
        UnityEngine.WWW request = this.www;
        this.currentDownloader = request;
        yield return request;
        // A later special-item load has replaced this request, so its result is not applied here.
        if (this.www != null && this.www != request)
        {
            if (callback != null)
                callback(0);
            yield break;
        }
        try
        {
            this.isWWWOK = true;
            // www is null only after Prog_CheckTimeOut has timed the request out.
            if (this.www == null)
            {
                if (callback != null)
                    callback(0);
            }
            else if (this.www.error == null)
            {
                string url = this.www.url;
                if (this.www.url.Contains("?"))
                    url = this.www.url.Substring(0, this.www.url.LastIndexOf('?'));
                BririBex.RALREVANCachingMng.CacheFile(url, this.www.bytes, version, false);
                // If go was destroyed, the texture is neither applied nor cached, and the callback
                // is not called.
                if (go != null)
                {
                    UITexture uiTexture = go.GetComponent<UITexture>();
                    if (uiTexture == null)
                        uiTexture = go.AddComponent<UITexture>();
                    UnityEngine.Texture2D texture = this.www.texture;
                    uiTexture.mainTexture = texture;
                    TextureInfo info = new TextureInfo();
                    info.url = path;
                    info.version = version;
                    info.texture = texture;
                    if (_dict.ContainsKey(path))
                        _dict[path] = info;
                    else
                        _dict.Add(path, info);
                    if (callback != null)
                        callback(1);
                }
            }
            else if (callback != null)
            {
                callback(0);
            }
        }
        catch
        {
        }
    }
    /// <summary>
    /// The grouped download coroutine behind LoadTexture2D. Only the request that still owns the
    /// path applies its result: first to go, then to every waiting target.
    /// </summary>
    private System.Collections.IEnumerator LoadTexture(UnityEngine.WWW www, UnityEngine.GameObject go, int version, string path, System.Action<int> callback = null, System.Action<UnityEngine.GameObject> callbackGo = null)
    {
        this.currentDownloader = www;
        yield return www;
        UnityEngine.WWW active;
        // The request was superseded by CheckTimeOut, so it exits with no callbacks.
        if (!this.activeRequests.TryGetValue(path, out active) || active != www)
            yield break;
        // The waiters are taken out before the result is applied, so a new request for this path
        // starts a fresh download.
        this.activeRequests.Remove(path);
        System.Collections.Generic.List<DownloadInfo> waiting = null;
        if (this.downloadingRes.ContainsKey(path))
        {
            waiting = this.downloadingRes[path];
            this.downloadingRes.Remove(path);
        }
        if (www.error == null)
        {
            string url = www.url;
            if (www.url.Contains("?"))
                url = www.url.Substring(0, www.url.LastIndexOf('?'));
            BririBex.RALREVANCachingMng.CacheFile(url, www.bytes, version, false);
            UnityEngine.Texture2D texture = www.texture;
            // Zero downloaded bytes counts as no texture. Targets are set to null and nothing is
            // cached.
            if (www.bytesDownloaded == 0)
                texture = null;
            if (go != null)
            {
                UITexture uiTexture = go.GetComponent<UITexture>();
                if (uiTexture == null)
                    uiTexture = go.AddComponent<UITexture>();
                uiTexture.mainTexture = texture;
            }
            if (waiting != null)
            {
                for (int i = 0; i < waiting.Count; i++)
                {
                    if (waiting[i] != null && waiting[i].go != null)
                    {
                        UITexture uiTexture = waiting[i].go.GetComponent<UITexture>();
                        if (uiTexture == null)
                            uiTexture = waiting[i].go.AddComponent<UITexture>();
                        uiTexture.mainTexture = texture;
                        if (waiting[i].callbackGo != null)
                            waiting[i].callbackGo(waiting[i].go);
                    }
                }
            }
            if (texture != null)
            {
                TextureInfo info = new TextureInfo();
                info.url = path;
                info.version = version;
                info.texture = texture;
                if (_dict.ContainsKey(path))
                    _dict[path] = info;
                else
                    _dict.Add(path, info);
            }
            // Exceptions from the callback are swallowed.
            try
            {
                if (callback != null)
                    callback(1);
            }
            catch
            {
            }
        }
        else
        {
            // On error, waiters get callbackGo with no texture assigned, and _dict is unchanged.
            if (waiting != null)
            {
                for (int i = 0; i < waiting.Count; i++)
                {
                    if (waiting[i] != null && waiting[i].callbackGo != null)
                        waiting[i].callbackGo(waiting[i].go);
                }
            }
            if (callback != null)
                callback(0);
        }
    }
    public int Progress
    {
        // Percentage of the most recent download started by any method, e.g. progress 0.456 gives
        // 46. It is 0 when no download is tracked or after a timeout.
        get
        {
            if (this.currentDownloader == null)
                return 0;
            return UnityEngine.Mathf.RoundToInt(this.currentDownloader.progress * 100);
        }
    }
    public bool Unload()
    {
        // The values are copied first because removing from a Dictionary while enumerating it
        // throws.
        System.Collections.Generic.List<TextureInfo> infos = new System.Collections.Generic.List<TextureInfo>();
        foreach (TextureInfo info in this._dict.Values)
        {
            infos.Add(info);
        }
        for (int i = 0; i < infos.Count; i++)
        {
            TextureInfo info = infos[i];
            // Only textures whose URL contains the icon path are destroyed; the others are just
            // dropped from the cache. The key removed is info.url, which is always set to the path
            // it was stored under.
            if (info.url.Contains(BririBex.RALREVANEntry.getIconPath))
            {
                UnityEngine.Object.Destroy(info.texture);
            }
            this._dict.Remove(info.url);
        }
        // Always returns true.
        return true;
    }
}
