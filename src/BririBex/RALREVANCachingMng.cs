using System;
using System.Linq;
using UnityEngine;
using XLua;

namespace BririBex
{
    public class RALREVANCachingMng
    {
        //清除缓存，包括version和文件
        public static void CleanCache()
        {
            Debug.Log("CleanCache~~");
            // DeleteAll removes every PlayerPrefs key, not only the version entries, so every
            // lookup falls back to the -1 default until files are cached again.
            PlayerPrefs.DeleteAll();
            RALREVANFileHelper.DeleteFolder(RALREVANEntry.getCachePath);
        }

        //只清除缓存的文件
        public static void CleanFileCache()
        {
            RALREVANFileHelper.DeleteFolder(RALREVANEntry.getCachePath);
        }

        //清除update文件
        public static void CleanFileUpdate()
        {
            RALREVANFileHelper.DeleteFolder(RALREVANEntry.getUpdateFilePath);
        }

        //删除缓存的文件
        public static void CleanFileCache(string url, int version)
        {
            // Nothing is removed unless the stored version matches and the file exists, so a
            // request for a different version leaves both the key and the file alone.
            if (IsVersionCached(url, version))
            {
                if (PlayerPrefs.HasKey(CacheUrl(url)))
                {
                    PlayerPrefs.DeleteKey(CacheUrl(url));
                }
                if (RALREVANFileHelper.IsFileExist(CacheUrl(url)))
                {
                    RALREVANFileHelper.DeleteFile(CacheUrl(url));
                }
            }
        }

        public static bool IsVersionCached(string url, int version)
        {
            bool ret = false;
            if (version == -1)
            {
                return ret;
            }
            // A missing key reads as -1, which cannot equal a version past the check above. A
            // matching number still needs the file, e.g. stored 3, asked 3, file deleted gives
            // false.
            if (version == PlayerPrefs.GetInt(CacheUrl(url), -1))
            {
                ret = RALREVANFileHelper.IsFileExist(CacheUrl(url));
                return ret;
            }
            return ret;
        }

        public static bool nUpdateVersion(string url, int version)
        {
            // Example: version 4 with 3 stored gives true, and 3 with 3 stored and present gives
            // false.
            return !IsVersionCached(url, version) && version != -1;
        }

        //标记为使用，记录其版本
        public static bool MarkAsUsed(string url, int version)
        {
            PlayerPrefs.SetInt(CacheUrl(url), version);
            PlayerPrefs.Save();
            // For -1 the number is still written, but no check is made and the result is always
            // true.
            if (version != -1)
            {
                return IsVersionCached(CacheUrl(url), version);
            }
            else
            {
                return true;
            }
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            string realUrl = url;
            if (IsVersionCached(CacheUrl(url), version))
            {
                realUrl = "file:///" + CacheUrl(url);
            }
            else if (version >= 0)
            {
                if (IsFileUrl(url))
                {
                    //替换url到本地文件服下
                    realUrl = url.Replace(RALREVANEntry.getpath, RALREVANEntry.getFileServer);
                }
            }
            WWW www = new WWW(realUrl);
            return www;
        }

        //缓存用realUrl查找，下载用url
        public static WWW LoadFromCacheOrDownload(string realUrl, string url, int version)
        {
            string realUrlstring = url;
            // Only the lookup uses realUrl, and the download address is always derived from url.
            if (IsVersionCached(CacheUrl(realUrl), version))
            {
                realUrlstring = "file:///" + CacheUrl(realUrl);
            }
            else if (version >= 0)
            {
                if (IsFileUrl(url))
                {
                    //替换url到本地文件服下
                    realUrlstring = url.Replace(RALREVANEntry.getpath, RALREVANEntry.getFileServer);
                }
            }
            WWW www = new WWW(realUrlstring);
            return www;
        }

        public static void CacheFile(string url, byte[] info, int version, bool forceoverride = false)
        {
            Debug.Log("cacheFile 1:" + version);
            if (version == -1)
            {
                return;
            }
            // An already cached matching version is not rewritten.
            if (!IsVersionCached(CacheUrl(url), version))
            {
                Debug.Log("cacheFile 2:" + version);
                bool ret = RALREVANFileHelper.CreateFile(CacheUrl(url), info);
                int ssVersion = version;
                // With forceoverride, version 0 is recorded instead. For example, a file written
                // for version 5 is stored as 0, so a later call with 5 misses and writes it again.
                if (forceoverride == true)
                    ssVersion = 0;

                MarkAsUsed(CacheUrl(url), ssVersion);
            }
        }

        //是否是缓存文件的url
        public static bool IsCacheUrl(string url)
        {
            return url.Equals(CacheUrl(url));
        }

        //在游戏路径中的Url
        public static bool IsFileUrl(string url)
        {
            return url.Contains(RALREVANEntry.getpath);
        }

        public static bool IsIconUrl(string url)
        {
            return url.Contains(RALREVANEntry.getIconPath);
        }

        public static bool IsFileServerUrl(string url)
        {
            string temp = url;
            return url.Contains(RALREVANEntry.getFileServer) || url.Contains(RALREVANEntry.getConfigServer);
        }

        public static string FileServerUrlToFileUrl(string url)
        {
            if (url.Contains(RALREVANEntry.getConfigServer))
            {
                return url.Replace(RALREVANEntry.getConfigServer, RALREVANEntry.getpath);
            }
            else
            {
                // Any URL without the config server is treated as coming from BackUpCfgSvr.
                return url.Replace(RALREVANEntry.BackUpCfgSvr, RALREVANEntry.getpath);
            }
        }

        public static string FileUrlToServerUrl(string url)
        {
            return url.Replace(RALREVANEntry.getpath, RALREVANEntry.getConfigServer);
        }

        public static string FileUrlToConfigServerUrl(string url)
        {
            return url.Replace(RALREVANEntry.getFileServer, RALREVANEntry.getConfigServer);
        }

        public static string CacheUrl(string url)
        {
            string temp = url;
            // Only the first matching prefix is replaced. The file-server branch replaces both
            // server prefixes.
            if (IsFileUrl(url))
            {
                temp = url.Replace(RALREVANEntry.getpath, RALREVANEntry.getCachePath);
            }
            else if (IsIconUrl(url))
            {
                temp = url.Replace(RALREVANEntry.getIconPath, RALREVANEntry.getCachePath);
            }
            else if (IsFileServerUrl(url))
            {
                temp = url.Replace(RALREVANEntry.getFileServer, RALREVANEntry.getCachePath);
                temp = temp.Replace(RALREVANEntry.getConfigServer, RALREVANEntry.getCachePath);
            }
            // This reads url rather than temp, so it overrides any replacement made above.
            if (url.StartsWith("file:///"))
            {
                temp = url.Replace("file:///", string.Empty);
            }

            return temp;
        }
    }
}
