/*
 * A single shared manager creates asset download tasks and limits how many run at once. It keeps
 * each task in a pool keyed by path, so a repeat request returns the existing task. Every creation
 * method follows the same path: look up the key, otherwise build the task and add it to the list
 * for its pipe and to the pool. It then either starts the task at once, counting it in
 * curConcurrentDownload, or appends it to a first-in, first-out waiting list. Within this class
 * the count falls only in RemoveDownload, which also starts queued tasks, as does clearing block.
 * Completion checks read only the per-pipe lists, while Unload and UnLoadAll act only on the pool.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace BririBex
{
    /// <summary>
    /// 资源下载管理。<br/>
    /// 对需要下载的资源可以指定某一个更新链ID从而允许更细粒度的划分资源下载链。<br/>
    /// 系统中提供了P0,P1,P2,P3,scene,Singles六个更新链可以直接使用。
    /// </summary>
    public class RALREVANDownloadManager
    {
        /// <summary>
        /// Created eagerly when the class is first used; with the constructor private, instance is
        /// the only way to reach it, so all callers share one pool, one counter and one queue.
        /// </summary>
        private static readonly RALREVANDownloadManager _singleton = new RALREVANDownloadManager();//单例
        /// <summary>
        /// 获取是否阻塞
        /// </summary>
        public bool block
        {
            get { return _block; }
            set
            {
                // Setting true stops new tasks from starting but leaves running ones alone;
                // setting false immediately starts queued tasks. Example: with three tasks
                // waiting, curConcurrentDownload at 8 and the limit at 10, clearing block starts
                // two and the third waits for the next RemoveDownload.
                _block = value;
                if (_block == false)
                    CheckWaitingDownloadList();
            }
        }

        /// <summary>
        /// 最大并行下载数量
        /// </summary>	
        public int maxConcurrentDownload
        {
            get { return _maxConcurrentDownload; }
            set
            {
                // The new limit is not applied to tasks already running: lowering it leaves extra
                // tasks running until they are removed, and raising it starts nothing from the
                // queue until RemoveDownload runs or block is cleared.
                _maxConcurrentDownload = value;
                // The value is written to PlayerPrefs under maxConcurrentDownload and saved at
                // once; within this class the field's starting value comes from its initializer,
                // not from PlayerPrefs.
                PlayerPrefs.SetInt("maxConcurrentDownload", value);
                PlayerPrefs.Save();
            }
        }

        private bool _block;                    //是否阻塞
        /// <summary>
        /// Every admission check compares curConcurrentDownload against this with a strict
        /// less-than, so at most this many tasks are started through the manager's own checks.
        /// </summary>
        private int _maxConcurrentDownload = 10;//最大并行下载数量

        /// <summary>
        /// 当前并行下载数量
        /// </summary>
        public int curConcurrentDownload;

        /// <summary>
        /// One list per Pipe value, indexed by (int)pipe; a task stays in its list from creation,
        /// whether started or queued, until RemoveDownload takes it out, and that emptiness is what
        /// IsDone checks.
        /// </summary>
        private List<List<SSWYIDownloader>> _downloadingItems;//资源下载管道集合

        /// <summary>
        /// Tasks created while the limit was reached or block was set; they are already in the pool
        /// and in their pipe list, and are started in the order they were added.
        /// </summary>
        private List<SSWYIDownloader> _waitingDownloadList;//等待下载的资源
        // 资源池
        private Dictionary<string, SSWYIDownloader> _assetPool;

        /// <summary>
        /// 资源加载管道setID
        /// </summary>
        public enum Pipe
        {
            /// <summary>
            /// The lists are built and scanned by looping from P0 to Singles, so Singles must stay
            /// last: a value added after it would get no list, and indexing _downloadingItems with
            /// it would throw.
            /// </summary>
            P0, P1, P2, P3, P5, scene, Singles
        }

        private RALREVANDownloadManager()
        {
            _downloadingItems = new List<List<SSWYIDownloader>>();
            // Builds seven lists, one per enum value including P5 and scene, relying on the values
            // running 0 through 6 in declaration order so that (int)pipe matches the list
            // position.
            for (Pipe pipe = Pipe.P0; pipe <= Pipe.Singles; pipe++)
                _downloadingItems.Add(new List<SSWYIDownloader>());

            _assetPool = new Dictionary<string, SSWYIDownloader>();
            _waitingDownloadList = new List<SSWYIDownloader>();
        }

        /// <summary>
        /// 获取单例实例
        /// </summary>
        public static RALREVANDownloadManager instance
        {
            get { return _singleton; }
        }

        /// <summary>
        /// 下载并缓存资源。如果资源池中已存在该路径的下载任务则直接返回该任务。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pipe"> 资源下载管道/资源链</param>
        /// <param name="sName">资源名称</param>
        /// <param name="sPath">资源路径</param>
        /// <param name="UserPostProcess">下载成功的处理回调</param>
        /// <returns>资源下载任务</returns>
	    public RALREVANDownloaderT<T> DownLoadAndCache<T>(Pipe pipe, string sName, string sPath, Action<string> UserPostProcess) where T : Object
        {
            // Passes version -1 with disableCached and forceoverride both true, unlike the version
            // overload below, which passes no callback and false for both flags.
            return DownLoadAndCache<T>(pipe, sName, sPath, -1, UserPostProcess, true, true);

        }

        /// <summary>
        /// 下载并缓存资源。如果资源池中已存在该路径的下载任务则直接返回该任务。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pipe">资源下载管道/资源链</param>
        /// <param name="sName">资源名称</param>
        /// <param name="sPath">资源路径</param>
        /// <param name="nVersion">版本号</param>
        /// <returns>资源下载任务</returns>
        public RALREVANDownloaderT<T> DownLoadAndCache<T>(Pipe pipe, string sName, string sPath, int nVersion) where T : Object
        {
            return DownLoadAndCache<T>(pipe, sName, sPath, nVersion, null, false);
        }

        /// <summary>
        /// 下载并缓存资源。如果资源池中已存在该路径的下载任务则直接返回该任务。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pipe">资源下载管道/资源链</param>
        /// <param name="sName">资源名称</param>
        /// <param name="sPath">资源路径</param>
        /// <param name="nVersion">版本号</param>
        /// <param name="UserPostProcess">下载成功的处理回调</param>
        /// <param name="disableCached">是否禁用缓存</param>
        /// <param name="forceoverride">是否强制覆盖</param>
        /// <returns>资源下载任务</returns>
        public RALREVANDownloaderT<T> DownLoadAndCache<T>(Pipe pipe, string sName, string sPath, int nVersion, Action<string> UserPostProcess, bool disableCached, bool forceoverride = false) where T : Object
        {
            // Logs every request, hit or miss, with its version, its path and whether the pool
            // already holds that path.
            Debug.Log("DownLoadAndCache<T> version: " + nVersion + "~~~path:" + sPath + "~~_assetPool.ContainsKey (sPath):" + _assetPool.ContainsKey(sPath));

            // Keyed by the raw sPath, so this shares keys with the NGUI, plain RALREVANDownloader
            // and NewLeveUpdatelDownload methods, but not with those that add the root prefix. A
            // hit ignores the new pipe, version, callback and flags, and because of the as cast,
            // an entry of another downloader type under the same key returns null instead of a new
            // task.
            if (_assetPool.ContainsKey(sPath))
            {
                Debug.Log("key~~~path:" + sPath);

                return _assetPool[sPath] as RALREVANDownloaderT<T>;
            }

            RALREVANDownloaderT<T> downloader = new RALREVANDownloaderT<T>(pipe, sName, sPath, nVersion,
                ThreadPriority.Normal, UserPostProcess, disableCached, forceoverride);
            // The pool entry is added before the task starts or is queued, so a second request for
            // the same path while this one waits or runs gets this same object.
            _assetPool.Add(sPath, downloader);

            _downloadingItems[(int)pipe].Add(downloader);

            // Example: with curConcurrentDownload at 9 and the limit at 10, the task starts and
            // the count becomes 10; the next new task is queued until RemoveDownload frees a slot.
            if (curConcurrentDownload < maxConcurrentDownload && _block == false)
            {
                curConcurrentDownload++;
                downloader.Start();
            }
            else
            {
                // A queued task is not started here; CheckWaitingDownloadList starts it later,
                // oldest first.
                _waitingDownloadList.Add(downloader);
            }

            return downloader;
        }

        /// <summary>
        /// 创建资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pipe"></param>
        /// <param name="sName"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public RALREVANDownloaderT<T> NewDownload<T>(Pipe pipe, string sName, string sPath) where T : Object
        {
            // Uses version -1, normal priority and no callback, and through the overloads below,
            // noCache false.
            return NewDownload<T>(pipe, sName, sPath, -1, ThreadPriority.Normal, null);
        }

        /// <summary>
        /// 创建资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pipe"></param>
        /// <param name="sName"></param>
        /// <param name="sPath"></param>
        /// <param name="UserPostProcess"></param>
        /// <returns></returns>
        public RALREVANDownloaderT<T> NewDownload<T>(Pipe pipe, string sName, string sPath, Action<string> UserPostProcess) where T : Object
        {
            return NewDownload<T>(pipe, sName, sPath, -1, ThreadPriority.Normal, UserPostProcess);
        }

        /// <summary>
        /// 创建资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pipe"></param>
        /// <param name="sName"></param>
        /// <param name="sPath"></param>
        /// <param name="isClearCache">是否清除缓存</param>
        /// <param name="UserPostProcess"></param>
        /// <returns></returns>
        public RALREVANDownloaderT<T> NewDownload<T>(Pipe pipe, string sName, string sPath, Action<string> UserPostProcess, bool isClearCache) where T : Object
        {
            return NewDownload<T>(pipe, sName, sPath, -1, ThreadPriority.Normal, UserPostProcess, isClearCache);
        }

        /// <summary>
        /// 创建资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pipe"></param>
        /// <param name="sName"></param>
        /// <param name="sPath"></param>
        /// <param name="nVersion"></param>
        /// <returns></returns>
        public RALREVANDownloaderT<T> NewDownload<T>(Pipe pipe, string sName, string sPath, int nVersion) where T : Object
        {
            return NewDownload<T>(pipe, sName, sPath, nVersion, ThreadPriority.Normal, null);
        }

        /// <summary>
        /// Version -1 with the given noCache flag; like the other generic overloads, it ends up
        /// keyed by the root-prefixed path.
        /// </summary>
        public RALREVANDownloaderT<T> NewDownload<T>(Pipe pipe, string sName, string sPath, bool noCache) where T : Object
        {
            return NewDownload<T>(pipe, sName, sPath, -1, ThreadPriority.Normal, null, noCache);
        }

        /// <summary>
        /// 创建资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pipe"></param>
        /// <param name="sName"></param>
        /// <param name="sPath"></param>
        /// <param name="nVersion"></param>
        /// <param name="priority"></param>
        /// <param name="UserPostProcess"></param>
        /// <returns></returns>	
        public RALREVANDownloaderT<T> NewDownload<T>(Pipe pipe, string sName, string sPath, int nVersion, ThreadPriority priority, Action<string> UserPostProcess) where T : Object
        {
            return NewDownload<T>(pipe, sName, sPath, nVersion, ThreadPriority.Normal, UserPostProcess, false);
        }


        /// <summary>
        /// 创建资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pipe"></param>
        /// <param name="sName"></param>
        /// <param name="sPath"></param>
        /// <param name="nVersion"></param>
        /// <param name="priority"></param>
        /// <param name="UserPostProcess"></param>
        /// <param name="noCache">不从服务器上获取缓存过的类型</param>
        /// <returns></returns>
        public RALREVANDownloaderT<T> NewDownload<T>(Pipe pipe, string sName, string sPath, int nVersion, ThreadPriority priority, Action<string> UserPostProcess, bool noCache) where T : Object
        {
            // The prefixed url serves as both the pool key and the path handed to the downloader,
            // so DownLoadAndCache with the same sPath uses a different key and can hold a separate
            // task for the same asset.
            string url = GetUrl(sPath);
            if (_assetPool.ContainsKey(url))
                return _assetPool[url] as RALREVANDownloaderT<T>;

            // The noCache argument is passed to the downloader as its disableCached flag.
            RALREVANDownloaderT<T> downloader = new RALREVANDownloaderT<T>(pipe, sName, url, nVersion, priority, UserPostProcess, noCache, false);

            _downloadingItems[(int)pipe].Add(downloader);
            _assetPool.Add(url, downloader);

            if (curConcurrentDownload < maxConcurrentDownload && _block == false)
            {
                curConcurrentDownload++;
                downloader.Start();
            }
            else
            {
                _waitingDownloadList.Add(downloader);
            }
            return downloader;
        }

        /// <summary>
        /// 创建GameObject资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <param name="pipe">资源管道/资源链</param>
        /// <param name="sName">资源名称</param>
        /// <param name="sPath">资源路径</param>
        /// <returns></returns>
        public RALREVANGameObjectDownloader NewGameObjectDownload(Pipe pipe, string sName, string sPath)
        {
            // Version -1, normal priority and no callback; the key is the root-prefixed path.
            return NewGameObjectDownload(pipe, sName, sPath, -1, ThreadPriority.Normal, null);
        }

        /// <summary>
        /// 创建GameObject资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <param name="pipe">资源管道/资源链</param>
        /// <param name="sName">资源名称</param>
        /// <param name="sPath">资源路径</param>
        /// <param name="nVersion">版本号</param>
        /// <returns></returns>
        public RALREVANGameObjectDownloader NewGameObjectDownload(Pipe pipe, string sName, string sPath, int nVersion)
        {
            return NewGameObjectDownload(pipe, sName, sPath, nVersion, ThreadPriority.Normal, null);
        }

        /// <summary>
        /// 创建GameObject资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <param name="pipe">资源管道/资源链</param>
        /// <param name="sName">资源名称</param>
        /// <param name="sPath">资源路径</param>
        /// <param name="UserPostProcess">委托回调</param>
        /// <returns></returns>
        public RALREVANGameObjectDownloader NewGameObjectDownload(Pipe pipe, string sName, string sPath, Action<string> UserPostProcess)
        {
            return NewGameObjectDownload(pipe, sName, sPath, -1, ThreadPriority.Normal, UserPostProcess);
        }
        /// <summary>
        /// 创建GameObject资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <param name="pipe">资源管道/资源链</param>
        /// <param name="sName">资源名称</param>
        /// <param name="sPath">资源路径</param>
        /// <param name="nVersion">版本号</param>
        /// <param name="priority">线程优先级</param>
        /// <param name="UserPostProcess">委托回调</param>
        /// <returns></returns>
        public RALREVANGameObjectDownloader NewGameObjectDownload(Pipe pipe, string sName, string sPath, int nVersion, ThreadPriority priority, Action<string> UserPostProcess)
        {
            // GetUrl is called again at each use. It returns the same string every time only while
            // RALREVANEntry.getpath stays unchanged during the call.
            if (_assetPool.ContainsKey(GetUrl(sPath)))
                return _assetPool[GetUrl(sPath)] as RALREVANGameObjectDownloader;

            // The downloader receives the root-prefixed path as its download path, not the
            // caller's sPath.
            RALREVANGameObjectDownloader downloader = new RALREVANGameObjectDownloader(pipe, sName, GetUrl(sPath), nVersion, priority, UserPostProcess);
            _downloadingItems[(int)pipe].Add(downloader);
            _assetPool.Add(GetUrl(sPath), downloader);
            if (curConcurrentDownload < maxConcurrentDownload && _block == false)
            {
                curConcurrentDownload++;
                downloader.Start();
            }
            else
            {
                _waitingDownloadList.Add(downloader);
            }

            return downloader;
        }


        /// <summary>
        /// 创建NGUI资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <param name="pipe"></param>
        /// <param name="sName"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public RALREVANNguiDownloader NewNguiDownload(Pipe pipe, string sName, string sPath)
        {
            return NewNguiDownload(pipe, sName, sPath, -1, ThreadPriority.Normal, null);
        }

        /// <summary>
        /// 创建NGUI资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <param name="pipe"></param>
        /// <param name="sName"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>		
        public RALREVANNguiDownloader NewNguiDownload(Pipe pipe, string sName, string sPath, Action<string> UserPostProcess)
        {
            return NewNguiDownload(pipe, sName, sPath, -1, ThreadPriority.Normal, UserPostProcess);
        }

        /// <summary>
        /// 创建NGUI资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <param name="pipe"></param>
        /// <param name="sName"></param>
        /// <param name="sPath"></param>
        /// <param name="nVersion"></param>
        /// <param name="priority"></param>
        /// <param name="UserPostProcess"></param>
        /// <returns></returns>
        public RALREVANNguiDownloader NewNguiDownload(Pipe pipe, string sName, string sPath, int nVersion, ThreadPriority priority, Action<string> UserPostProcess)
        {
            // NGUI and plain RALREVANDownloader tasks are keyed by the raw sPath with no root
            // prefix.
            if (_assetPool.ContainsKey(sPath))
                return _assetPool[sPath] as RALREVANNguiDownloader;

            // Unlike the GameObject and level methods, the downloader is given sPath unchanged, so
            // the caller supplies whatever full path it needs.
            RALREVANNguiDownloader downloader = new RALREVANNguiDownloader(pipe, sName, sPath, nVersion, priority, UserPostProcess);
            _downloadingItems[(int)pipe].Add(downloader);
            _assetPool.Add(sPath, downloader);
            if (curConcurrentDownload < maxConcurrentDownload && _block == false)
            {
                curConcurrentDownload++;
                downloader.Start();
            }
            else
            {
                _waitingDownloadList.Add(downloader);
            }

            return downloader;
        }
        /// <summary>
        /// 创建资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <param name="pipe"></param>
        /// <param name="sName"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>	
        public RALREVANDownloader NewDownload(Pipe pipe, string sName, string sPath, int nVersion)
        {
            return NewDownload(pipe, sName, sPath, nVersion, ThreadPriority.Normal, null);
        }

        /// <summary>
        /// 创建资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <param name="pipe"></param>
        /// <param name="sName"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>		
        public RALREVANDownloader NewDownload(Pipe pipe, string sName, string sPath, int nVersion, Action<string> UserPostProcess)
        {
            return NewDownload(pipe, sName, sPath, nVersion, ThreadPriority.Normal, UserPostProcess);
        }

        /// <summary>
        /// 创建资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <param name="pipe">下载管道ID</param>
        /// <param name="sName">资源名称</param>
        /// <param name="sPath">资源路径</param>
        /// <param name="nVersion"></param>
        /// <param name="priority"></param>
        /// <returns></returns>
        public RALREVANDownloader NewDownload(Pipe pipe, string sName, string sPath, int nVersion, ThreadPriority priority, Action<string> UserPostProcess)
        {
            // Shares its raw-path key space with DownLoadAndCache and NewNguiDownload: if one of
            // those already registered sPath, the as cast yields null here rather than a new
            // RALREVANDownloader.
            if (_assetPool.ContainsKey(sPath))
                return _assetPool[sPath] as RALREVANDownloader;

            RALREVANDownloader downloader = new RALREVANDownloader(pipe, sName, sPath, nVersion, priority, UserPostProcess);
            _downloadingItems[(int)pipe].Add(downloader);
            _assetPool.Add(sPath, downloader);
            if (curConcurrentDownload < maxConcurrentDownload && _block == false)
            {
                curConcurrentDownload++;
                downloader.Start();
            }
            else
            {
                _waitingDownloadList.Add(downloader);
            }

            return downloader;
        }

        /// <summary>
        /// 创建场景资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <param name="pipe"></param>
        /// <param name="sName"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>  
        public RALREVANLevelDownloader NewLevelDownload(Pipe pipe, string sName, string sPath, int nVersion)
        {
            return NewLevelDownload(pipe, sName, sPath, nVersion, ThreadPriority.Normal, null);
        }

        /// <summary>
        /// 创建场景资源下载任务。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <param name="pipe">下载管道ID</param>
        /// <param name="sName">资源名称</param>
        /// <param name="sPath">资源路径</param>
        /// <param name="nVersion"></param>
        /// <param name="priority"></param>
        /// <param name="UserPostProcess"></param>
        /// <returns></returns>
        public RALREVANLevelDownloader NewLevelDownload(Pipe pipe, string sName, string sPath, int nVersion, ThreadPriority priority, Action<string> UserPostProcess)
        {
            // Looked up and stored under the root-prefixed path, so a scene requested here with a
            // short path and through NewLeveUpdatelDownload with the already-prefixed path share
            // one pool key.
            if (_assetPool.ContainsKey(GetUrl(sPath)))
                return _assetPool[GetUrl(sPath)] as RALREVANLevelDownloader;

            RALREVANLevelDownloader downloader = new RALREVANLevelDownloader(pipe, sName, GetUrl(sPath), nVersion, priority, UserPostProcess);
            _downloadingItems[(int)pipe].Add(downloader);
            _assetPool.Add(GetUrl(sPath), downloader);
            if (curConcurrentDownload < maxConcurrentDownload && _block == false)
            {
                curConcurrentDownload++;
                downloader.Start();
            }
            else
            {
                _waitingDownloadList.Add(downloader);
            }

            return downloader;
        }

        /// <summary>
        /// 创建场景资源下载任务（使用完整路径）。如果资源池中已存在该资源的下载任务则直接返回该任务。
        /// </summary>
        /// <param name="pipe"></param>
        /// <param name="sName"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>  
        public RALREVANLevelDownloader NewLeveUpdatelDownload(Pipe pipe, string sName, string sPath, int nVersion, ThreadPriority priority, Action<string> UserPostProcess)
        {
            // The caller passes the full path, which serves unchanged as both the key and the
            // download path.
            if (_assetPool.ContainsKey(sPath))
                return _assetPool[sPath] as RALREVANLevelDownloader;

            RALREVANLevelDownloader downloader = new RALREVANLevelDownloader(pipe, sName, sPath, nVersion, priority, UserPostProcess);
            _downloadingItems[(int)pipe].Add(downloader);
            _assetPool.Add(sPath, downloader);
            if (curConcurrentDownload < maxConcurrentDownload && _block == false)
            {
                curConcurrentDownload++;
                downloader.Start();
            }
            else
            {
                _waitingDownloadList.Add(downloader);
            }

            return downloader;
        }

        /// <summary>
		/// 加上资源根路径前缀
		/// </summary>
		/// <param name="sPath"></param>
		/// <returns></returns>
		private string GetUrl(string sPath)
        {
            // Plain concatenation with no separator added, so the root must end with whatever
            // separator sPath lacks. For example, a root of R/ and ui/a give R/ui/a, while a root
            // of R gives Rui/a. The root is read again on every call.
            return RALREVANEntry.getpath + sPath;
        }

        /// <summary>
        /// 在当前下载链中删除指定的下载工作。
        /// </summary>
        public void RemoveDownload(Pipe pipe, SSWYIDownloader downloader)
        {
            // 删除记录
            _downloadingItems[(int)pipe].Remove(downloader);

            // The count drops by one on every call, whether or not the task was in the list or had
            // been started, and a queued task is not taken out of _waitingDownloadList here.
            curConcurrentDownload--;
            // Clamped at zero so that extra calls cannot drive the count negative, which would let
            // more tasks than the limit start.
            if (curConcurrentDownload < 0)
            {
                curConcurrentDownload = 0;
            }

            // A freed slot goes straight to the oldest queued task.
            CheckWaitingDownloadList();
        }

        /// <summary>
        /// 检查等待下载列表
        /// </summary>
        private void CheckWaitingDownloadList()
        {
            // Starts queued tasks one at a time, oldest first, recursing until the limit is
            // reached, block is set or the queue is empty. Example: limit 10, count 7 and five
            // waiting: three start, the count reaches 10 and two stay queued. Recursion depth
            // equals the number of tasks started.
            if (curConcurrentDownload < maxConcurrentDownload && _block == false && _waitingDownloadList.Count > 0)
            {
                // The slot is counted before Start is called, and the head is removed only after
                // Start returns.
                curConcurrentDownload++;
                _waitingDownloadList[0].Start();
                _waitingDownloadList.RemoveAt(0);
                CheckWaitingDownloadList();
            }
        }

        /// <summary>
        /// 卸载指定的资源包。(这里不建议使用，建议使用全局卸载)
        /// </summary>
        public void Unload(string sUrl)
        {
            // Only the pool entry is dropped: the downloader's own Unload is not called and it
            // stays in its pipe list, so a later request with the same key builds a new task.
            if (_assetPool.ContainsKey(sUrl))
            {
                _assetPool.Remove(sUrl);
            }
            else if (sUrl.Contains(RALREVANEntry.getpath) && sUrl.Contains("configlist"))
            {
                // A configlist URL under the root path is mapped by RALREVANCachingMng to its
                // server form, and that key is removed if present. Such a URL never reaches the
                // BackUpCfgSvr branch, even if it also contains that value.
                string sServerPath = RALREVANCachingMng.FileUrlToServerUrl(sUrl);
                if (_assetPool.ContainsKey(sServerPath))
                {
                    _assetPool.Remove(sServerPath);
                }
            }
            else if (sUrl.Contains(RALREVANEntry.BackUpCfgSvr) && sUrl.Contains("configlist"))
            {
                // Same mapping for configlist URLs under BackUpCfgSvr, done through
                // FileUrlToConfigServerUrl.
                string sServerPathUrl = RALREVANCachingMng.FileUrlToConfigServerUrl(sUrl);
                if (_assetPool.ContainsKey(sServerPathUrl))
                {
                    _assetPool.Remove(sServerPathUrl);
                }
            }
        }


        /// <summary>
        /// 卸载所有AssetBundle。
        /// </summary>
        public void UnLoadAll()
        {
            // The keys are copied first so the dictionary is not being enumerated while each
            // downloader's Unload runs; the ContainsKey check skips any key gone by then.
            List<string> delKeyList = new List<string>();

            foreach (KeyValuePair<string, SSWYIDownloader> item in _assetPool)
            {
                delKeyList.Add(item.Key);
            }

            for (int i = 0; i < delKeyList.Count; ++i)
            {
                string key = delKeyList[i];

                if (_assetPool.ContainsKey(key))
                {
                    // Unload(true) is passed to every pooled task, including ones still queued or
                    // running.
                    _assetPool[key].Unload(true);
                }
            }

            // Only the pool is cleared: the pipe lists, the waiting queue and
            // curConcurrentDownload keep their contents, so IsDone results stay the same and
            // queued tasks can still be started.
            _assetPool.Clear();

            // Once everything is released, the UI mask is forcibly unlocked and the loading view
            // hidden, whatever state they were in.
            SSWYUIMask.Instance.ForceUnLock();
            SSWYUILoading.Instance.ForceHide();
        }

        /// <summary>
        ///  资源加载完情况
        /// </summary>
        public bool IsAllDone()
        {

            // Returns false at the first non-empty pipe list and true only when all seven lists,
            // P5 and scene included, are empty.
            for (Pipe pipe = Pipe.P0; pipe <= Pipe.Singles; pipe++)
            {
                if (IsDone(pipe) == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        ///  资源加载完情况
        /// </summary>
        public bool IsDone()
        {
            // Checks P0 only; tasks on other pipes do not affect the result.
            return IsDone(Pipe.P0);
        }

        /// <summary>
        ///  资源加载完情况
        /// </summary>
        /// <param name="pipe"> 资源下载管道/资源链</param>
        /// <returns></returns>
        public bool IsDone(Pipe pipe)
        {

            List<SSWYIDownloader> downloading = _downloadingItems[(int)pipe];
            // Empty means every task created on this pipe has been passed to RemoveDownload;
            // queued tasks count as not done, and a pipe never used counts as done.
            return downloading.Count == 0;
        }

        /// <summary>
        /// 获取指定资源池内当前下载的元素列表
        /// </summary>
        /// <param name="pipe"> 资源下载管道/资源链</param>
        public List<SSWYIDownloader> GetDownloadingItems(Pipe pipe)
        {
            // Returns the live list, so callers that add or remove items change what IsDone and
            // RemoveDownload see.
            return _downloadingItems[(int)pipe];
        }

        /// <summary>
        /// 资源池中的资源数量。
        /// </summary>
        public int Count
        {
            // Counts pool entries, which include queued, running and finished tasks until Unload
            // or UnLoadAll removes them.
            get { return _assetPool.Count; }
        }
    }
}
