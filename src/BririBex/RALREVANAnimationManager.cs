/*
 * Keeps one shared registry of animation clip resources keyed by int and drives their downloads.
 * LoadAni builds a queue of the resources that are either not cached or static, then downloads
 * them strictly one after another. Each completion callback advances _animLoadIndex and starts the
 * next entry; after the last entry it runs the all-done action. Float reads progress from the
 * downloader of the entry in flight. The ID and type lookups gather matching entries and load them
 * in a coroutine, waiting on the shared _loadMark flag for each download.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class RALREVANAnimationManager
    {
        /// <summary>
        /// Created by Instance on its first read and reused from then on.
        /// </summary>
        private static RALREVANAnimationManager _instance;
        private Dictionary<int, RALREVANAnimationResource> _anims = new Dictionary<int, RALREVANAnimationResource>();
        SSWYIDownloader _curDownloader;  //当前下载器
        List<RALREVANAnimationResource> _animLoadList = new List<RALREVANAnimationResource>();  //文件下载列表

        static public RALREVANAnimationManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANAnimationManager();
                }
                return _instance;
            }
        }

        public List<RALREVANUpdateAsset> Init()
        {
            _anims.Clear();
            // Clearing the queue matters because LoadAni only appends; calling it twice
            // without Init would queue clips twice.
            _animLoadList.Clear();
            // Init only empties the registry and the queue; the list it returns is new and empty.
            List<RALREVANUpdateAsset> versionInfos = new List<RALREVANUpdateAsset>();
            return versionInfos;
        }

        public void LoadAni(Action finish, Action allFinish)
        {
            _animLoadFinish = finish;
            _animLoadAllFinish = allFinish;
            // Example: A is uncached, B is cached and static, C is cached and not static. The
            // queue becomes [A, B], and only A gets the per-clip handler. A completes, so index 1
            // starts B; B completes, index 2 equals Count 2, and the all-done action runs.
            foreach (var ani in _anims.Values)
            {
                if (!ani.IsCached)
                {
                    // Only uncached entries get the per-clip handler, so finish fires once per
                    // real download and not for a cached static entry.
                    ani.callback += this.Prog_FinishCallBack;
                }
                if (!ani.IsCached || ani.IsStatic)
                {
                    _animLoadList.Add(ani);
                }
            }
            _animLoadIndex = 0;
            // With an empty queue, the all-done action runs at once, before LoadAni returns.
            if (_animLoadList.Count > 0)
            {
                _animLoadList[_animLoadIndex].StartDownload(this.LoadAniFinish, false);
                // _curDownloader is taken after StartDownload, so Float reports the clip now
                // in progress.
                if (_animLoadIndex < _animLoadList.Count)
                {
                    _curDownloader = _animLoadList[_animLoadIndex].DownLoader;
                }
            }
            else if (_animLoadAllFinish != null)
            {
                _animLoadAllFinish();
            }
        }

        void Prog_FinishCallBack(AnimationClip go)
        {
            if (_animLoadFinish != null)
            {
                _animLoadFinish();
            }
        }

        /// <summary>
        /// Passed to StartDownload as the completion callback, this is what moves the queue
        /// forward; the name it receives is not used.
        /// </summary>
        void LoadAniFinish(string name)
        {
            _animLoadIndex++;
            // When the last clip finishes, no further clip is started; the all-done callback
            // runs only if one is set.
            if (_animLoadIndex >= _animLoadList.Count)
            {
                if (_animLoadAllFinish != null)
                {
                    _animLoadAllFinish();
                }
            }
            else
            {
                _animLoadList[_animLoadIndex].StartDownload(this.LoadAniFinish, false);
                if (_animLoadIndex < _animLoadList.Count)
                {
                    _curDownloader = _animLoadList[_animLoadIndex].DownLoader;
                }
            }
        }

        public float Float
        {
            get
            {
                // Returns 0 until the first LoadAni starts a download; after the queue ends it
                // keeps reading the last entry's downloader.
                if (_curDownloader != null)
                {
                    return _curDownloader.ProgressFloat();
                }
                return 0;
            }
        }
        /// <summary>
        /// 按ID获取动画
        /// </summary>
        public void GetAnimationByID(int id, Action<List<AnimationClip>> callBack)
        {
            List<RALREVANAnimationResource> listRes = new List<RALREVANAnimationResource>();
            // The dictionary is scanned rather than indexed, so every entry with a matching ID is
            // gathered, in the dictionary's enumeration order.
            foreach (var ani in _anims.Values)
            {
                if (ani.ID == id)
                {
                    listRes.Add(ani);
                }
            }
            // Main.instance supplies the MonoBehaviour the coroutine needs. If every match is
            // cached, the coroutine reaches callBack before its first yield, so the callback runs
            // before this method returns. With no match, the callback receives an empty list.
            Main.instance.StartCoroutine(LoadAnimations(listRes, callBack));
        }

        /// <summary>
        /// 按类型获取动画
        /// </summary>
        public void GetAnimationByType(int type, Action<List<AnimationClip>> callBack)
        {
            List<RALREVANAnimationResource> listRes = new List<RALREVANAnimationResource>();
            foreach (var ani in _anims.Values)
            {
                if (ani.Type == type)
                {
                    listRes.Add(ani);
                }
            }
            Main.instance.StartCoroutine(LoadAnimations(listRes, callBack));
        }

        /// <summary>
        /// Loads entries in list order, one download at a time, so the clips handed back keep the
        /// order of listRes.
        /// </summary>
        IEnumerator LoadAnimations(List<RALREVANAnimationResource> listRes, Action<List<AnimationClip>> callBack)
        {
            List<AnimationClip> listClip = new List<AnimationClip>();
            foreach (var res in listRes)
            {
                if (res.IsCached)
                {
                    listClip.Add(res.animation);
                }
                else
                {
                    res.StartDownload(this.LoadMark, false);
                    _loadMark = false;
                    // WaitUntil checks the flag each frame until LoadMark sets it.
                    yield return new WaitUntil(() => _loadMark);
                    listClip.Add(res.animation);
                }
            }
            callBack(listClip);
        }

        /// <summary>
        /// Completion callback for lookup downloads; the name is ignored and only the flag matters.
        /// </summary>
        void LoadMark(string name)
        {
            _loadMark = true;
        }

        public Dictionary<int, RALREVANAnimationResource> Animations
        {
            get
            {
                return _anims;
            }
        }

        private Action _animLoadFinish; //单个资源加载
        private Action _animLoadAllFinish;  //所有资源加载完成
        private int _animLoadIndex;
        private Action<List<AnimationClip>> _callBack;
        private bool _loadMark;
    }
}
