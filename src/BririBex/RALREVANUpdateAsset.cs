/*
 * Describes one downloadable file by id, URL, version and name, and starts its download through
 * the shared download manager when the base class calls Init. Relative URLs get
 * RALREVANEntry.getpath put in front, so callers may pass either a full or a relative path.
 * PostProcess unloads the downloader and then reports the file name through _finish. The scene
 * subclass differs only in using the scene pipe and the level-update download call.
 */
using UnityEngine;
using TordaTia;

namespace BririBex {
	/// <summary>
	/// 从url去下载资源
	/// </summary>
	public class RALREVANUpdateAsset : RALREVANAbstractDownloadableResources
	{
        /// <summary>
        /// 网络资源
        /// </summary>
        public string _url;
        /// <summary>
        /// 版本
        /// </summary>
        public int _version;
        /// <summary>
        /// 文件名
        /// </summary>
        public string _name;
        /// <summary>
        /// 本打下载文件大小
        /// </summary>
        public int _size;

        public RALREVANUpdateAsset(int id, string url, int version, string name) : base (id, name)
		{
            // A URL that already contains the base path anywhere in it is kept as given. Otherwise
            // the base path is prepended, so "a.unity3d" becomes getpath + "a.unity3d".
            if (!url.Contains(RALREVANEntry.getpath))
            {
                _url = RALREVANEntry.getpath + url;
            }
            else
            {
                _url = url;
            }
            _version = version;
            _name = name;
		}

        /// <summary>
        /// Same as the four-argument constructor, but it also records the expected size; _size
        /// stays 0 when the other constructor is used.
        /// </summary>
        public RALREVANUpdateAsset(int id, string url, int version, string name, int size) : base(id, name)
        {
            if (!url.Contains(RALREVANEntry.getpath))
            {
                _url = RALREVANEntry.getpath + url;
            }
            else
            {
                _url = url;
            }
            _version = version;
            _name = name;
            _size = size;
        }

        protected override void Init()
		{
			_downloader = RALREVANDownloadManager.instance.NewDownload (
                          RALREVANDownloadManager.Pipe.P0,
                          _name,
						   this._url,
                           _version
                   );
		}

		protected override void ReInit()
		{

		}

		protected override void PostProcess()
		{
            // The downloader is unloaded before the callback runs. _finish is optional, and when
            // it is set it receives only the file name.
            _downloader.Unload(true);
            if (_finish != null)
                _finish(this._name);
		}
	}


    public class RALREVANUpdateSceneAsset : RALREVANUpdateAsset
    {
        public RALREVANUpdateSceneAsset(int id, string url, int version, string name) 
            : base(id, url, version, name)
        {
        }

        public RALREVANUpdateSceneAsset(int id, string url, int version, string name, int size)
          : base(id, url, version, name, size)
        {
        }

        protected override void Init()
        {
            // Scene assets use the scene pipe and normal thread priority; the last argument is
            // passed as null.
            _downloader = RALREVANDownloadManager.instance.NewLeveUpdatelDownload(
                          RALREVANDownloadManager.Pipe.scene,
                          _name,
                           this._url,
                           _version,
                           ThreadPriority.Normal
                            , null
                   );
        }
    }
}
