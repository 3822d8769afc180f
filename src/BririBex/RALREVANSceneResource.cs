/*
 * Manages one versioned scene resource. Init creates its level downloader on the scene pipe. When
 * the download completes, PostProcess either loads the scene additively or, if _load is set,
 * unloads and clears it. In both cases _finish, when set, receives the scene name. The callback is
 * one-shot: each place that invokes it sets it to null afterwards, so it fires once per
 * assignment.
 */
using BririBex;
using System.Collections;
using System;
using UnityEngine;

namespace BririBex
{
public class RALREVANSceneResource : RALREVANAbstractDownloadableResources
{
    private int _id;
    private string _name;
    private string _url;
    private int _version;
    private RALREVANModelType _type;
    private bool _isCached;
    public Action callback;
    private RALREVANLevelDownloader _levelDownloader;
    public RALREVANSceneResource(int id, string name, string path, int version) : base(id, name)
    {
        _id = id;
        _name = name;
        _url = path;
        _version = version;
        // The cached flag is computed once, at construction, from the base path plus the URL and
        // the version.
        _isCached = RALREVANCachingMng.IsVersionCached(RALREVANEntry.getpath + _url,version);
    }
    protected override void Init()
    {
        _levelDownloader = RALREVANDownloadManager.instance.NewLevelDownload(RALREVANDownloadManager.Pipe.scene,_name, _url, _version);
        _downloader = _levelDownloader;
    }
    protected override void ReInit()
    {
        // Until the download is done, re-initialisation does nothing, so no completion notices
        // fire early.
        if (!isDone)
            return;

        if (_finish != null)
            _finish(_name);

        if(callback != null)
        {
            callback();
            callback = null;
        }
    }

    AsyncOperation asyncOperation;
    protected override void PostProcess()
    {
        if (!_load)
        {
            // If an earlier additive load has already finished, the callback fires at once instead
            // of loading the scene again.
            if(asyncOperation != null && asyncOperation.isDone)
            {
                if (callback != null)
                {
                    callback();
                    callback = null;
                }
            }
            else
            {
                asyncOperation = _levelDownloader.LoadAdditiveAsync();
                Main.instance.StartCoroutine(loadLevelcheck(asyncOperation));
            }
            // The resource is marked cached on both the reload and the fresh-load paths.
            _isCached = true;
        }
        else
        {
            _downloader.Unload(true);
            Clear();
        }

        if (_finish != null)
            _finish(_name);
    }

    IEnumerator loadLevelcheck(AsyncOperation ao)
    {
        // Yielding the AsyncOperation resumes the coroutine only after the additive load
        // completes.
        yield return ao;

        _downloader.Unload(false);

        // Waits one more frame before invoking the callback.
        yield return 0;

        if (callback != null)
        {
            callback();
            callback = null;
        }
    }
    public bool IsSceneLoadFinish
    {
        get { if (asyncOperation != null && asyncOperation.isDone) return true; return false; }
    }
    public void Unload(bool force)
    {
        if (_downloader != null)
        {
            // Once the download has finished, exceptions from Unload are ignored. A forced unload
            // also drops the load handle and clears state before unused assets are freed.
            if (_downloader.IsDone())
            {
                try
                {
                    _downloader.Unload(force);
                }
                catch (Exception)
                { }

                if (force)
                {
                    asyncOperation = null;
                    Clear();
                }

                Resources.UnloadUnusedAssets();
            }
            else
            {
                // While the download is still in progress, only a forced unload acts, and it
                // destroys the downloaded assets.
                if (force)
                {
                    asyncOperation = null;
                    _downloader.DestroyAssets();
                }
            }
        }
    }
    // 唯一标识  
    public int ID
    {
        get { return _id; }
    }

    // 文件名  
    public string Name
    {
        get { return _name; }
    }

    // 文件路径  
    public string Url
    {
        get { return _url; }
    }

    // 文件版本  
    public int Version
    {
        get { return _version; }
    }

}
}
