// Stands in for the Unity engine: WWW and WWWForm. A WWW fetches real bytes on a worker thread, over file:// and over http://
// to this machine (loopback) only; any other host answers as unreachable. A coroutine that yields it waits until it is done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    // form fields, sent url-encoded, or as multipart/form-data once a file is added
    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        readonly List<string[]> fileHeads = new List<string[]>();
        readonly List<byte[]> fileData = new List<byte[]>();
        readonly string boundary = "----UnityBoundary" + DateTime.Now.Ticks.ToString("x");

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            fileHeads.Add(new[] { fieldName, fileName, mimeType ?? "application/octet-stream" });
            fileData.Add(contents);
        }

        internal string contentType { get { return fileData.Count > 0 ? "multipart/form-data; boundary=" + boundary : "application/x-www-form-urlencoded"; } }

        internal byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (fileData.Count == 0)
                {
                    foreach (KeyValuePair<string, string> f in fields)
                        sb.Append(sb.Length > 0 ? "&" : "").Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
                    return Encoding.UTF8.GetBytes(sb.ToString());
                }
                MemoryStream ms = new MemoryStream();
                Action<string> write = text => { byte[] b = Encoding.UTF8.GetBytes(text); ms.Write(b, 0, b.Length); };
                foreach (KeyValuePair<string, string> f in fields)
                    write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
                for (int i = 0; i < fileData.Count; i++)
                {
                    write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fileHeads[i][0] + "\"; filename=\"" + fileHeads[i][1] + "\"\r\nContent-Type: " + fileHeads[i][2] + "\r\n\r\n");
                    ms.Write(fileData[i], 0, fileData[i].Length);
                    write("\r\n");
                }
                write("--" + boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly ManualResetEvent finished = new ManualResetEvent(false);
        byte[] result = new byte[0];
        string failure;
        volatile bool done;
        // the frame in which the download ended: the engine shows it as done from the next frame on
        volatile int doneFrame;
        volatile int received;
        Texture2D tex;
        AssetBundle bundle;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.contentType) { }

        WWW(string url, byte[] postData, string contentType)
        {
            this.url = url;
            Thread worker = new Thread(() => Fetch(postData, contentType)) { IsBackground = true, Name = "WWW" };
            worker.Start();
        }

        public string url { get; private set; }
        public bool isDone { get { return done && Time.frameCount > doneFrame; } }
        public override bool keepWaiting { get { return !isDone; } }
        /// <summary>
        /// In this stub progress is 0.5 until the download counts as done and 1 after it. Unity
        /// reports the fraction actually downloaded.
        /// </summary>
        public float progress { get { return isDone ? 1 : 0.5f; } }
        public int bytesDownloaded { get { return received; } }
        public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;

        // reading a result waits for the download, as it would have failed before it was done
        public string error { get { Wait(); return failure; } }
        public byte[] bytes { get { Wait(); return failure == null ? result : new byte[0]; } }
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public Texture2D texture
        {
            get
            {
                // This stub builds one texture and returns the same one on every later read. In
                // Unity, each read of texture allocates a new Texture2D.
                if (tex == null) { tex = Texture2D.Blank(Path.GetFileNameWithoutExtension(url)); tex.LoadImage(bytes); }
                return tex;
            }
        }
        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && error == null) { bundle = AssetBundle.FromBytes(bytes); bundle.name = Path.GetFileNameWithoutExtension(url); }
                return bundle;
            }
        }

        // the sound itself is not decoded: a blank clip of the downloaded file's name
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) { Wait(); return AudioClip.Blank(Path.GetFileNameWithoutExtension(url)); }
        public void LoadImageIntoTexture(Texture2D texture) { texture.LoadImage(bytes); }

        void Wait() { finished.WaitOne(); }

        void Fetch(byte[] postData, string contentType)
        {
            try
            {
                Uri uri;
                // "file:///" before an absolute path (a cached file) names that path, as the engine reads it
                if (!Uri.TryCreate(url.StartsWith("file:////") ? "file:///" + url.Substring(8).TrimStart('/') : url, UriKind.Absolute, out uri)) failure = "<url> malformed";
                else if (uri.IsFile)
                {
                    if (File.Exists(uri.LocalPath)) result = File.ReadAllBytes(uri.LocalPath);
                    // the art is not shipped: a missing bundle under streamingassets reads as a blank one
                    else if (Blank(uri.LocalPath)) result = new byte[0];
                    else failure = "Couldn't open file " + uri.LocalPath;
                }
                else if (uri.Scheme != "http" && uri.Scheme != "https") failure = "<url> malformed";
                else if (!uri.IsLoopback) failure = "Cannot resolve destination host";
                else Http(uri, postData, contentType);
            }
            catch (Exception e) { failure = e.Message; }
            received = result.Length;
            doneFrame = Time.frameCount;
            done = true;
            finished.Set();
        }

        static bool Blank(string path)
        {
            string art = Path.GetFullPath(Path.Combine(Application.dataPath, "streamingassets")) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(art, StringComparison.OrdinalIgnoreCase);
        }

        void Http(Uri uri, byte[] postData, string contentType)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Proxy = null;
            if (postData != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                request.ContentLength = postData.Length;
                using (Stream s = request.GetRequestStream()) s.Write(postData, 0, postData.Length);
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e)
            {
                response = e.Response as HttpWebResponse;
                if (response == null) { failure = e.Status == WebExceptionStatus.ConnectFailure ? "Cannot connect to destination host" : e.Message; return; }
            }
            using (response)
            {
                MemoryStream ms = new MemoryStream();
                using (Stream s = response.GetResponseStream())
                {
                    byte[] buffer = new byte[8192];
                    int n;
                    while ((n = s.Read(buffer, 0, buffer.Length)) > 0) { ms.Write(buffer, 0, n); received += n; }
                }
                result = ms.ToArray();
                int code = (int)response.StatusCode;
                if (code >= 400) failure = code + " " + response.StatusDescription;
            }
        }

        /// <summary>
        /// Here Dispose does nothing: the worker thread runs on and the downloaded bytes are kept.
        /// Unity's Dispose aborts a download still in progress and frees the WWW's memory.
        /// </summary>
        public void Dispose() { }

        // form encoding: letters, digits and -_.* stay, a space is '+', other bytes of the UTF-8 form are %XX
        public static string EscapeURL(string s)
        {
            if (s == null) return null;
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                char c = (char)b;
                if (c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z' || c >= '0' && c <= '9' || c == '-' || c == '_' || c == '.' || c == '*') sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        public static string UnEscapeURL(string s)
        {
            if (s == null) return null;
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '+') bytes.Add((byte)' ');
                else if (s[i] == '%' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2])) { bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16)); i += 2; }
                else bytes.AddRange(Encoding.UTF8.GetBytes(s[i].ToString()));
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }
    }
}
