/*
 * Downloads a text file by path and passes its text, or an error, to a callback. The download runs
 * as a coroutine on Main.instance.
 */
using XLua;
using System;
using System.Collections;
using LitJson;
using UnityEngine;
using System.Collections.Generic;
using Ionic.Zlib;
using TordaTia;
using BririBex;
using UnityEngine.SceneManagement;

public class RALREVANLoadWebFiles
{
    class FileInfo
    {
        public string url;

        public int version;

        public string info;
    }
    private static  RALREVANLoadWebFiles _instance;

    public static RALREVANLoadWebFiles Instance
    {
        get
        {
            if (_instance == null)
                _instance = new RALREVANLoadWebFiles();
            return _instance;
        }
    }

    private WWW currentDownloader;

    public  void LoadFile(string path, int version,Action<int, string> callback = null)
    {
        // An empty path returns at once, and the callback is never called.
        if (path.Equals(string.Empty))
        {
            return;
        }

        WWW www;

        // A version of -1 makes a plain uncached request. Any other version goes through
        // RALREVANCachingMng keyed by path and version.
        if (version == -1)
        {
            www = new WWW(path);
        }
        else
        {
            www = RALREVANCachingMng.LoadFromCacheOrDownload(path, version);
        }

       Main.instance.StartCoroutine( Load(www,version,path,callback));
    }

    IEnumerator Load(WWW www, int version, string path,Action<int,string> callback = null)
    {
        currentDownloader = www;
        yield return www;
        if (www.error == null)
        {
            // On success the bytes are cached under the response url and version, and the callback
            // receives 1 with the text. On failure it receives 0 with "download error:" followed
            // by the message. The FileInfo object is filled in, but only its text is passed on.
            RALREVANCachingMng.CacheFile(www.url, www.bytes, version, false);
            FileInfo fileInfo = new FileInfo();
            fileInfo.url = path;
            fileInfo.version = version;
            fileInfo.info = www.text;
            if(callback!=null)
            callback(1, fileInfo.info);
           
        }
        else
        {
            if (callback != null)
                callback(0, "download error:"+ www.error);
        }
    }

}
