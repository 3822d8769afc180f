/*
 * Holds process-wide paths, server addresses, version strings and device facts in one instance.
 * Three server heads are kept in PlayerPrefs, encrypted through RALREVANDesEncrypt, and fall back
 * to built-in defaults when nothing is stored. Init reads those heads and device data into static
 * fields and joins them into full URLs; ConfigInit then takes entries from RALREVANAssetsManager's
 * SvrConfig, stores new heads, and fills GameSdkConfig and the analytics host and key. Calling
 * Init after ConfigInit resets the icon path to its default.
 */
using System;
using UnityEngine;
using ElteNo.GameHall;

namespace BririBex
{
    /// <summary>
    /// Process-wide singleton built when the type is first used. Init must run before any of
    /// the path or server getters return values.
    /// </summary>
    public class RALREVANEntry : IEntry
    {
        public static RALREVANEntry instance
        {
            get
            {
                return _singleton;
            }
        }
        private static readonly RALREVANEntry _singleton = new RALREVANEntry();
        /// <summary>
        /// Runs once, when the static field _singleton is initialized, so the antialiasing level is
        /// set on first use of the type rather than in Init.
        /// </summary>
        private RALREVANEntry()
        {

            QualitySettings.antiAliasing = 8;   //麻将抗齿模糊
        }

        private static string _filePath;
        private static string _fileServer;
        private static string _configServer;
        private static string _backUpConfigServer;
        private static string _editorServer;

        private static string _iconPath;
        /// <summary>
        /// Placeholder values. ConfigInit replaces them from server config before they reach
        /// Countly.
        /// </summary>
        private string _countlyServer = "http://192.168.7.61";
        private string _countlyKey = "YOUR_COUNTLY_APP_KEY";

        private string _temp = "_temp";
        private static RALREVANMobileType _mobileType;
        private static int _systemType;
        private string VersionName = "Windows";
        /// <summary>
        /// VersionId feeds VERSION and can be changed through VERSION_ID, while Init builds server
        /// paths from VersionCode, so changing the id alters no URL.
        /// </summary>
        private string VersionId = "2.8.1";
        private string VersionCode = "29";
        public const int patchVersion = 1;
        private static string _branchVersion = "GameHallMobileVersion";
        private static string _editorServerHead = "http://192.168.7.23:40801/MahjongAndroidRelease2.8.1/Assets/streamingassets";

        /// <summary>
        /// Default head returned by the property below only when PlayerPrefs holds nothing or an
        /// empty string under its key; a stored value is decrypted before use.
        /// </summary>
        private static string configServerHead = "https://config.gamehall.example";
        /// <summary>
        /// 存次配置服地址
        /// </summary>
        private static string _configServerHead
        {
            get
            {
                string val = PlayerPrefs.GetString("configServerHeadNew", string.Empty);
                if (string.IsNullOrEmpty(val))
                    return configServerHead;
                return RALREVANDesEncrypt.Decrypt(val);
            }
            set
            {
                // Save writes to disk at once instead of waiting for application quit, so the new
                // head survives an abnormal exit.
                PlayerPrefs.SetString("configServerHeadNew", RALREVANDesEncrypt.Encrypt(value));
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// The backup head follows the same read, fallback and encrypted-write pattern under its
        /// own key.
        /// </summary>
        private static string backupConfigServerHead = "https://config.gamehall.example";
        private static string _backUpConfigServerHead
        {
            get
            {
                string val = PlayerPrefs.GetString("_backUpConfigServerHead", string.Empty);
                if (string.IsNullOrEmpty(val))
                    return backupConfigServerHead;
                return RALREVANDesEncrypt.Decrypt(val);
            }
            set
            {
                PlayerPrefs.SetString("_backUpConfigServerHead", RALREVANDesEncrypt.Encrypt(value));
                PlayerPrefs.Save();
            }
        }

        /////////////////////////////////////////////////////////////
        //// 测试版的地址配置
        /////////////////////////////////////////////////////////////
        private static string _configTestServerHead = "http://config.test.gamehall.example:31780";
        private static string _updateTestServerHead = "http://update.test.gamehall.example:31780";
        /////////////////////////////////////////////////////////////

        private static string updateServerHead = "https://update.gamehall.example:32780";
        /// <summary>
        /// Same pattern under its own key; Init reads it to build _fileServer.
        /// </summary>
        private static string _updateServerHead
        {
            get
            {
                string val = PlayerPrefs.GetString("updateServerHeadNew", string.Empty);
                if (string.IsNullOrEmpty(val))
                    return updateServerHead;
                return RALREVANDesEncrypt.Decrypt(val);
            }
            set
            {
                PlayerPrefs.SetString("updateServerHeadNew", RALREVANDesEncrypt.Encrypt(value));
                PlayerPrefs.Save();
            }
        }
        private static string _systemID = string.Empty;
        /// <summary>
        /// Returns a fixed literal equal to RALREVANConstant.GAMEID_HHMJ, independent of
        /// DEFAULTGAMEID.
        /// </summary>
        public string getCzgameid
        {
            get
            {
                return "hhmj";
            }
        }

        public static string getpath
        {
            get
            {
                return _filePath;
            }
        }
        /// <summary>
        /// Computed on every read from Application.dataPath, so unlike the Init-filled getters it
        /// works before Init; getUpdateFilePath appends "/Update", giving dataPath/Cache/Update.
        /// </summary>
        public static string getCachePath
        {
            get
            {
                string path;
                path = Application.dataPath + "/Cache";
                return path;
            }
        }
        public static string getUpdateFilePath
        {
            get
            {
                string path;
                path = getCachePath + "/Update";
                return path;
            }
        }
        public static string getIconPath
        {
            get
            {
                return _iconPath;
            }
        }
        public static string getFileServer
        {
            get
            {
                return _fileServer;
            }
        }
        public static string getConfigServer
        {
            get
            {
                return _configServer;
            }
        }
        public static string BackUpCfgSvr
        {
            get { return _backUpConfigServer; }
        }

        /// <summary>
        /// string.Replace changes every occurrence of the config server text, not only a leading
        /// one; a url without that text comes back unchanged.
        /// </summary>
        public string FileServerUrlToFileUrl(string url)
        {
            // Swaps the main config prefix for the backup one. Only valid after Init has set
            // both; a null or empty config server makes Replace throw.
            return url.Replace(getConfigServer, _backUpConfigServer);
        }
        public static string getEditorServer
        {
            get
            {
                return _editorServer;
            }
        }



        /// <summary>
        /// Builds full URLs from the stored heads. A head saved by ConfigInit changes these
        /// URLs only when Init runs again.
        /// </summary>
        public void Init()
        {
            // GetMobileType is private and called only here, so MobileType reflects the screen at
            // the last Init, not later resizes.
            GetMobileType();
            GetDeviceID();

            _systemType = GetSystemType();


            _filePath = "file://" + Application.dataPath+"/streamingassets/WindowsEncryption";   
            
            // Fixed default; ConfigInit replaces it, and running Init again afterwards restores
            // this value.
            _iconPath = "http://pic2.gamehall.example/img_res";
            // Each server URL is head + "/" + _branchVersion + "/Windows_" + VersionCode; for a
            // head H this gives H/GameHallMobileVersion/Windows_29.
            _fileServer = RALREVANEntry._updateServerHead+"/"+_branchVersion+ "/Windows_" + VersionCode;

            _configServer = RALREVANEntry._configServerHead + "/" + _branchVersion + "/Windows_" + VersionCode;

            _backUpConfigServer = _backUpConfigServerHead + "/" + _branchVersion + "/Windows_" + VersionCode;

            _editorServer = RALREVANEntry._editorServerHead + "/Windows";

            Application.targetFrameRate = PlayerPrefs.GetInt(RALREVANConstant.TARGET_FRAME_RATE, 60);
        }

        /// <summary>
        /// The three server heads are saved only when the entry's url is non-empty, so a blank
        /// entry keeps the stored or default head; every other value is assigned as received, empty
        /// or not.
        /// </summary>
        public void ConfigInit()
        {

            RALREVANAssetsManager.Asset configurationServerIP =
                RALREVANAssetsManager.Instance.SvrConfig[100100017u];

            string cfgurl = configurationServerIP.url;
            if (!string.IsNullOrEmpty(cfgurl))
                _configServerHead = cfgurl;

            RALREVANAssetsManager.Asset updateServerIP =
                RALREVANAssetsManager.Instance.SvrConfig[100100018u];
            string upurl = updateServerIP.url;
            if (!string.IsNullOrEmpty(upurl))
                _updateServerHead = upurl;


            RALREVANAssetsManager.Asset backUpCfgPath = RALREVANAssetsManager.Instance.SvrConfig[100100044u];
            string backupCfgSvr = backUpCfgPath.url;
            if (!string.IsNullOrEmpty(backupCfgSvr))
                _backUpConfigServerHead = backupCfgSvr;



            RALREVANAssetsManager.Asset loginIP = RALREVANAssetsManager.Instance.SvrConfig[100100001u];
            GameSdkConfig.LoginSvr_Ip = loginIP.url;

            RALREVANAssetsManager.Asset homeUrl = RALREVANAssetsManager.Instance.SvrConfig[100100002u];
            GameSdkConfig.BaseHome_Url = homeUrl.url;

            RALREVANAssetsManager.Asset loginPort = RALREVANAssetsManager.Instance.SvrConfig[100100003u];
            // int.TryParse writes 0 into the out field when the text is not a valid integer, so a
            // missing or malformed value replaces the previous one with 0.
            int.TryParse(loginPort.url, out GameSdkConfig.LoginSvr_Port);

            RALREVANAssetsManager.Asset supportent = RALREVANAssetsManager.Instance.SvrConfig[100100004u];
            GameSdkConfig.SupportSvr_Ip = supportent.url;

            RALREVANAssetsManager.Asset supportPort = RALREVANAssetsManager.Instance.SvrConfig[100100005u];
            int.TryParse(supportPort.url, out GameSdkConfig.SupportSvr_Port);

            RALREVANAssetsManager.Asset supportCount = RALREVANAssetsManager.Instance.SvrConfig[100100006u];
            int.TryParse(supportCount.url, out GameSdkConfig.SupportSvr_PortCount);

            RALREVANAssetsManager.Asset iconPath = RALREVANAssetsManager.Instance.SvrConfig[100100007u];
            // Takes effect at once, so AwardResouceUrl returns the new base on its next read.
            _iconPath = iconPath.url;

            RALREVANAssetsManager.Asset countly_debug_server_temp = RALREVANAssetsManager.Instance.SvrConfig[100100034u];
            // Both values come from the same SvrConfig entry: the server from its name, the key
            // from its url.
            _countlyServer = countly_debug_server_temp.name;
            RALREVANAssetsManager.Asset countly_debug_key_temp = RALREVANAssetsManager.Instance.SvrConfig[100100034u];
            _countlyKey = countly_debug_key_temp.url;
            // GameSdkConfig.Init runs last, after every GameSdkConfig field above has been
            // assigned.
            CountlyManager.Instance.SetHostAndKey(_countlyServer, _countlyKey);
            GameSdkConfig.Init();
        }

        /// <summary>
        /// Classifies by width over height. 1024×768 gives 1.333, below 1.43, so iPad; 1920×1080
        /// gives 1.778, within 0.1 of 1.77; 960×640 gives 1.5, so iPhone4. Ratios from 1.6 to 1.67
        /// or above 1.87 match no branch and leave _mobileType at its previous value.
        /// </summary>
        private void GetMobileType()
        {
            float ratio = Screen.width / (float)Screen.height;
            if (ratio < 1.43f)
            {
                _mobileType = RALREVANMobileType.iPad;
            }
            else if (Mathf.Abs(ratio - 1.77f) < 0.1f)
            {
                _mobileType = RALREVANMobileType.iPhone5_android;
            }
            else if (Mathf.Abs(ratio - 1.5f) < 0.1f)
            {
                _mobileType = RALREVANMobileType.iPhone4;
            }
        }

        /// <summary>
        /// 游戏版本号
        /// </summary>
        public string VERSION
        {
            get
            {
                return VersionName + "." + VersionId;
            }
        }

        /// <summary>
        /// 游戏平台版本号
        /// </summary>
        public string VERSION_NAME
        {
            get
            {
                return VersionName;
            }
        }

        public string VERSION_ID
        {
            get
            {
                return VersionId;
            }
            set
            {
                VersionId = value;
            }
        }



        public static int SystemType
        {
            get
            {
                return _systemType;
            }
        }

        public static RALREVANMobileType MobileType
        {
            get
            {
                return _mobileType;
            }
        }
        public static string DeviceID
        {
            get
            {
                return _systemID;
            }
        }

        /// <summary>
        /// DeviceID returns an empty string until Init has called this.
        /// </summary>
        private void GetDeviceID()
        {
            _systemID = SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>
        /// Codes: 1 Android, 2 iPhone, 3 WP8, 4 Xbox 360, 5 PS3, and 0 for every other platform,
        /// including the Windows player and the editor.
        /// </summary>
        private int GetSystemType()
        {
            if (Application.platform == RuntimePlatform.Android)
                return 1;
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
                return 2;
            else if (Application.platform == RuntimePlatform.WP8Player)
                return 3;
            else if (Application.platform == RuntimePlatform.XBOX360)
                return 4;
            else if (Application.platform == RuntimePlatform.PS3)
                return 5;
            else
                return 0;
        }

        /// <summary>
        /// Built from _iconPath on each read; before Init the null prefix concatenates as nothing,
        /// leaving only "/hall_img/award/".
        /// </summary>
        public string AwardResouceUrl
        {
            get
            {
                return _iconPath + "/hall_img/award/";
            }
        }

        /// <summary>
        /// These two look up SvrConfig on every read instead of caching, so they follow the current
        /// configuration without Init; the port comes back as an unparsed string.
        /// </summary>
        public string ChatServerIp
        {
            get
            {
                RALREVANAssetsManager.Asset chatServerIp = RALREVANAssetsManager.Instance.SvrConfig[100100029u];
                return chatServerIp.url;
            }
        }

        public string ChartServerPort
        {
            get
            {
                RALREVANAssetsManager.Asset url = RALREVANAssetsManager.Instance.SvrConfig[100100030u];
                return url.url;
            }
        }

        public string CountlyServer
        {
            get
            {
                return _countlyServer;
            }
        }

        public string CountlyKey
        {
            get
            {
                return _countlyKey;
            }
        }
    }
}
