/*
 * Downloads one file from a URL into a local directory on a background thread, resuming from the
 * bytes the local file already holds. Download starts the worker, which gets the server size from
 * GetLength through a HEAD request, then asks for the remaining byte range and appends it chunk by
 * chunk while updating _progress. Close is used by both the worker and callers: it releases both
 * streams and sets isStop, and isStop also ends the read loop. Remain and Total report sizes in MB
 * and give -1 when the server size is unknown.
 */
using System;
using System.Net;
using System.Threading;
using System.IO;
using UnityEngine;

namespace TordaTia
{
	public class RALREVANDownloadFile
	{
		private float _progress;
		/// <summary>
		/// True while idle. Download clears it, and Close sets it again. The worker reads it
		/// between chunks, so a Close from another thread stops the loop.
		/// </summary>
		private bool isStop;
		private Thread thread;
		private string _url;
		private string _fileDirectory;
		private string _filePath;
		private string _fileName;
		/// <summary>
		/// Both are -1 until computed. _total caches the server size in bytes, and _remain caches
		/// the bytes still to fetch.
		/// </summary>
		private long _total;
		private long _remain;
		private FileStream _fileStream;
		private Stream _httpStream;

		
		static XLua.DelegateBridge _c__Hotfix0_ctor;

		static XLua.DelegateBridge __Hotfix0_get_progress;

		static XLua.DelegateBridge __Hotfix0_get_filePath;

		static XLua.DelegateBridge __Hotfix0_get_fileName;

		static XLua.DelegateBridge __Hotfix0_get_isDownloading;

		static XLua.DelegateBridge __Hotfix0_get_url;

		static XLua.DelegateBridge __Hotfix0_get_apkUrl;

		static XLua.DelegateBridge __Hotfix0_Download;

		static XLua.DelegateBridge __Hotfix0_Close;

		static XLua.DelegateBridge __Hotfix0_GetLength;

		static XLua.DelegateBridge __Hotfix0_Remain;

		static XLua.DelegateBridge __Hotfix0_Total;

		static XLua.DelegateBridge __Hotfix0_ByteToMB;



		public RALREVANDownloadFile (string url, string fileDirectory)
		{
            
            {
                _url = url;
                _fileDirectory = fileDirectory;
                isStop = true;
                _progress = 0;
                _fileName = _url.Substring(_url.LastIndexOf('/') + 1);
                _filePath = _fileDirectory + "/" + _fileName;
                _total = -1;
                _remain = -1;
                if (_c__Hotfix0_ctor != null) { _c__Hotfix0_ctor.__Gen_Delegate_Imp27(this, url, fileDirectory); }
                return;
            }
		}
		public float progress{
            get
            {
                if (__Hotfix0_get_progress != null) { return __Hotfix0_get_progress.__Gen_Delegate_Imp26(this); }
                { return (_progress >= 0 ? _progress : 0); }
            }
		}
		public string filePath{
            get
            {
                if (__Hotfix0_get_filePath != null) { return __Hotfix0_get_filePath.__Gen_Delegate_Imp18(this); }
                { return _filePath; }
            }
		}
		public string fileName{
            get
            {
                if (__Hotfix0_get_fileName != null) { return __Hotfix0_get_fileName.__Gen_Delegate_Imp18(this); }
                { return _fileName.Replace(".patch",".apk"); }
            }
		}
		public bool isDownloading{
            get
            {
                if (__Hotfix0_get_isDownloading != null) { return __Hotfix0_get_isDownloading.__Gen_Delegate_Imp19(this); }
                { return !isStop; }
            }
		}
		public string url{
            get
            {
                if (__Hotfix0_get_url != null) { return __Hotfix0_get_url.__Gen_Delegate_Imp18(this); }
                { return _url; }
            }
		}
		public string apkUrl{
            get
            {
                if (__Hotfix0_get_apkUrl != null) { return __Hotfix0_get_apkUrl.__Gen_Delegate_Imp18(this); }
                { if (_url.Contains("_") && _url.Contains(".patch")) {
                    var lastDirSeparator = _url.LastIndexOf('_');
                    return _url.Substring(0, lastDirSeparator) + ".apk";
                } else {
                    return _url.Replace(".patch",".apk");
				} }
            }
		}
		public void Download ()
		{
            if (__Hotfix0_Download != null) { __Hotfix0_Download.__Gen_Delegate_Imp2(this); return; }
            {
                // This is cleared before the thread starts, so isDownloading is true as soon as
                // Download returns.
                isStop = false;

                thread = new Thread(new ThreadStart(() =>
                    {
                        try
                        {
                            if (!Directory.Exists(_fileDirectory))
                            {
                                Directory.CreateDirectory(_fileDirectory);
                            }
                            if (!File.Exists(_filePath))
                            {
                                File.Create(_filePath).Dispose();
                            }
                            // The file is opened without truncation, so its current length becomes
                            // the resume offset.
                            _fileStream = new FileStream(_filePath, FileMode.OpenOrCreate, FileAccess.Write);
                            var fileLength = _fileStream.Length;
                            // This is -1 if the HEAD request failed. Then fileLength < -1 is
                            // false, and the else branch runs without any download.
                            var contentLength = GetLength(_url);
                            if (fileLength < contentLength)
                            {
                                var httpReq = WebRequest.Create(_url) as HttpWebRequest;
                                // This asks the server only for bytes from the resume offset to
                                // the end.
                                httpReq.AddRange((int)fileLength);
                                var httpRes = httpReq.GetResponse() as HttpWebResponse;
                                // Writes append after the existing bytes, matching the range that
                                // was requested.
                                _fileStream.Seek(fileLength, SeekOrigin.Begin);
                                _httpStream = httpRes.GetResponseStream();
                                var buffer = new byte[1024];
                                Debug.Log("Start HttpStream Read");
                                var length = _httpStream.Read(buffer, 0, buffer.Length);
                                // The loop reads 1 KB chunks until the stream returns 0 bytes or
                                // isStop is set.
                                while (length > 0)
                                {
                                    if (isStop)
                                    {
                                        break;
                                    }
                                    _fileStream.Write(buffer, 0, length);
                                    fileLength += length;
                                    // For example, with contentLength 2,000,000, writing reaches
                                    // 500,000 bytes and gives progress 0.25.
                                    _progress = (float)fileLength / contentLength;
                                    // Flushing every chunk keeps the on-disk length equal to the
                                    // bytes counted, so a later Download resumes from the right
                                    // offset.
                                    _fileStream.Flush();
                                    length = _httpStream.Read(buffer, 0, buffer.Length);
                                }
                            }
                            else
                            {
                                _progress = (float)fileLength / contentLength;
                            }
                            // Close also sets isStop, so isDownloading turns false after
                            // completion, a stop, or an exception alike.
                            Close();

                        }
                        catch (Exception e)
                        {
                            Close();
                            Debug.LogWarning(e.ToString());
                        }
                    }));
                // As a background thread, it does not keep the process alive at exit.
                thread.IsBackground = true;
                thread.Start();
                return;
            }
		}
		public void Close ()
		{
            if (__Hotfix0_Close != null) { __Hotfix0_Close.__Gen_Delegate_Imp2(this); return; }
            {
                // The fields are not cleared, so a second Close acts on the same stream objects
                // again.
                if (_httpStream != null)
                {
                    _httpStream.Close();
                    _httpStream.Dispose();
                }
                if (_fileStream != null)
                {
                    _fileStream.Close();
                    _fileStream.Dispose();
                }
                isStop = true;
                return;
            }
		}	
		private long GetLength (string fileUrl)
		{
            if (__Hotfix0_GetLength != null) { return __Hotfix0_GetLength.__Gen_Delegate_Imp692(this, fileUrl); }
            {
                // Only a successful HEAD request replaces -1. After a failure, the next call tries
                // again.
                if (_total == -1)
                {
                    try
                    {
                        var httpstream = WebRequest.Create(fileUrl) as HttpWebRequest;
                        httpstream.Method = "HEAD";
                        var httpres = httpstream.GetResponse() as HttpWebResponse;
                        // HttpWebResponse reports -1 here when the server sends no length, and
                        // that value is then cached like any other.
                        _total = httpres.ContentLength;
                    }
                    catch (Exception e)
                    {
                        Debug.LogWarning(e.ToString());
                    }
                }
                return _total;
            }
		}
		public float Remain ()
		{
            if (__Hotfix0_Remain != null) { return __Hotfix0_Remain.__Gen_Delegate_Imp26(this); }
            {
                // This is computed once as server size minus the local file length. Later calls
                // return the cached figure even while a download progresses.
                if (_remain == -1)
                {
                    _remain = GetLength(_url);
                    if (_remain == -1)
                    {
                        return -1;
                    }
                    // With no local file, everything remains. _remain keeps the full size as the
                    // cached value.
                    if (!File.Exists(_filePath))
                    {
                        return ByteToMB(_remain);
                    }
                    // The file is opened only to read its length. It is closed right away so it
                    // does not clash with the worker's stream.
                    var fs = new FileStream(_filePath, FileMode.OpenOrCreate, FileAccess.Write);
                    var fileLength = fs.Length;
                    fs.Close();
                    fs.Dispose();

                    _remain -= fileLength;
                }
                // A local file larger than the server size would make this negative, so it is
                // reported as 0. For example, 10,485,760 total minus 5,242,880 on disk gives 5.0
                // MB.
                return ByteToMB(_remain < 0 ? 0 : _remain);
            }
		}
		public float Total ()
		{
            if (__Hotfix0_Total != null) { return __Hotfix0_Total.__Gen_Delegate_Imp26(this); }
            {
                return ByteToMB(GetLength(_url));
            }
		}
		private float ByteToMB (long length)
		{
            if (__Hotfix0_ByteToMB != null) { return __Hotfix0_ByteToMB.__Gen_Delegate_Imp693(this, length); }
            {
                // The -1 "unknown" marker passes through unchanged instead of becoming a tiny
                // negative MB value.
                if (length == -1)
                {
                    return -1;
                }
                // For example, 3,145,728 bytes becomes 3,072 KB and then 3.0 MB.
                return length / 1024f / 1024f;
            }
		}
	}
}
