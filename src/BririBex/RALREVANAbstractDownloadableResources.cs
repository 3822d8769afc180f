/*
 * Tracks the lifecycle of one resource fetched by a downloader, using a status that moves from
 * None to Downloading to Done, or to Pause. Starting a download calls the subclass's Init, marks
 * the resource Downloading and subscribes WaitForDownloadFinish to Main.updateDownloadEvent. That
 * handler polls the downloader until it reports done, then unsubscribes and calls PostProcess. A
 * resource that is already done runs ReInit instead. Subclasses supply Init, ReInit and
 * PostProcess, and they read the stored finish callback and load flag.
 */
using UnityEngine;
using System;


namespace BririBex
{
    public abstract class RALREVANAbstractDownloadableResources : SSWYIDownloadableResources
    {
        /// <summary>
        /// Stays null until a subclass assigns it. While it is null, progress reports 0.
        /// </summary>
        protected SSWYIDownloader _downloader;
        protected RALREVANDownloadableResourcesStatus _status;
        protected int _id;
        protected string _name;
        /// <summary>
        /// Set only by StartDownload(finish, load). The parameterless StartDownload leaves any
        /// earlier callback in place.
        /// </summary>
        protected Action<string> _finish;
        protected bool _load;

        protected abstract void Init();
        protected abstract void ReInit();
        protected abstract void PostProcess();

        public RALREVANAbstractDownloadableResources( int id, string name ) {
            _status = RALREVANDownloadableResourcesStatus.None;
            _downloader = null;
            _id = id;
            _name = name;
        }

        /// <summary>
        /// A resource known by its kind rather than by an id of the config: the kind stands as the id.
        /// </summary>
        public RALREVANAbstractDownloadableResources( EDownloadType type, string name ) : this( (int)type, name ) {
        }

        public int id {
            get { return _id; }
        }

        public string name {
            get { return _name; }
        }

        /// <summary>
        /// True for every status except None and Pause, so a Done or Instantiated resource also
        /// counts as started.
        /// </summary>
        public bool started {
            get { return !( _status.Equals( RALREVANDownloadableResourcesStatus.None ) || _status.Equals( RALREVANDownloadableResourcesStatus.Pause ) ); }
        }

        public bool isDone {
            get { return _status.Equals( RALREVANDownloadableResourcesStatus.Done ); }
        }

        public bool instantiated {
            get { return _status.Equals( RALREVANDownloadableResourcesStatus.Instantiated ); }
        }

        public bool isPause {
            get { return _status.Equals( RALREVANDownloadableResourcesStatus.Pause ); }
        }

        public bool isDownloading {
            get { return _status.Equals( RALREVANDownloadableResourcesStatus.Downloading ); }
        }

        public float progress {
            get {
                if( _downloader == null ) {
                    return 0.0f;
                }
                else {
                    return _downloader.ProgressFloat();
                }
            }
        }

        /// <summary>
        /// A resource that is already done is not fetched again. ReInit runs instead, and this
        /// method leaves the status unchanged.
        /// </summary>
        public virtual void StartDownload() {
            if( !isDone ) {
                Init();
                _status = RALREVANDownloadableResourcesStatus.Downloading;
                Main.updateDownloadEvent += WaitForDownloadFinish;
            }
            else {
                ReInit();
            }
        }

        /// <summary>
        /// 下载结束回调 
        /// </summary>
        /// <param name="finish"></param>
        public virtual void StartDownload( Action<string> finish ) {
            // Loading is on by default for this overload.
            StartDownload( finish, true );
        }

        /// <summary>
        /// 下载结束回调，load:是否加载
        /// </summary>
        /// <param name="finish"></param>
        /// <param name="load"></param>
        public virtual void StartDownload( Action<string> finish, bool load ) {
            // The callback and flag are stored before the done check, so they are also in place
            // when ReInit runs.
            _finish = finish;
            _load = load;
            if( !isDone ) {
                Init();
                _status = RALREVANDownloadableResourcesStatus.Downloading;
                Main.updateDownloadEvent += WaitForDownloadFinish;
            }
            else {
                ReInit();
            }
        }

        void WaitForDownloadFinish() {
            // The Init override must assign _downloader before the first update, or this
            // throws.
            if( _downloader.IsDone() ) {
                _status = RALREVANDownloadableResourcesStatus.Done;
                // Unsubscribing before PostProcess means later update events cannot reach
                // PostProcess again.
                Main.updateDownloadEvent -= WaitForDownloadFinish;
                PostProcess();
            }
        }

        public void Pause() {
            Main.updateDownloadEvent -= WaitForDownloadFinish;
            // This relies on the order of the status values: only statuses below Done become
            // Pause, so a finished resource keeps its status.
            if( _status < RALREVANDownloadableResourcesStatus.Done ) {
                _status = RALREVANDownloadableResourcesStatus.Pause;
            }
        }

        public void Resume() {
        }

        /// <summary>
        /// Resetting to None makes the next StartDownload run Init and download again.
        /// </summary>
        public void Clear() {
            Main.updateDownloadEvent -= WaitForDownloadFinish;
            _status = RALREVANDownloadableResourcesStatus.None;
        }
    }
}
