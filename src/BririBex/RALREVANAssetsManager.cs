/*
 * Drives the hall client's startup update and loading sequence, plus a later per-game resource
 * check. Loading hooks the loading view so that DownLoadConfig fetches an encrypted config list.
 * LoadFinish parses that list into server settings, version flags and downloads, and
 * ConfigAllFinish gathers outdated resources from several managers into _updateList. Items
 * download one at a time from the head of the list. A fixed chain of StartLoading callbacks then
 * loads patch, Lua, texture, head icon, poker, share icon, UI and audio resources before login.
 * CheckUpdateList and StartUpdate reuse _updateList and _configDownLoader, so the two flows must
 * not run at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ElteNo.GameHall;
using System.Text;
using TordaTia;
using ElteNo.CBase;

namespace BririBex
{
    /// <summary>
    /// Reached through the lazily created Instance. All update state lives in instance fields, so
    /// every flow below shares one pending list, one config downloader and one set of version
    /// flags.
    /// </summary>
    public class RALREVANAssetsManager
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the first access.
        /// </summary>
        private static RALREVANAssetsManager _instance = null;
        /// <summary>
        /// 强制更新标示:配置表中有专属版本号
        /// </summary>
        public bool forceUpdate
        {
            get { return _forceUpdate; }
            set { _forceUpdate = value; }
        }

        public bool notifyUpdate
        {
            get { return _notifyUpdate; }
            set { _notifyUpdate = value; }
        }

        /// <summary>
        /// Downloader for whichever config list is in flight: the hall list from DownLoadConfig or
        /// a game list from CheckUpdateList. Each load callback unloads it after reading its
        /// content.
        /// </summary>
        private RALREVANDownloaderT<TextAsset> _configDownLoader;
        /// <summary>
        /// UI asset descriptions keyed by library id, filled by InitUIAsset and read by GetUIAsset.
        /// DownLoadConfig replaces it with a fresh dictionary, so the Add calls in InitUIAsset do
        /// not meet keys from an earlier run.
        /// </summary>
        private Dictionary<SSWYUILib, SSWYUIAsset> _uiAssets = new Dictionary<SSWYUILib, SSWYUIAsset>();
        private int _count;
        private int _total;
        private int _finished;

        private RALREVANGameObjectDownloader downLoader;
        private RALREVANLoadingMController _loading;
        private RALREVANNguiDownloader _curNguiLoader;
        /// <summary>
        /// Pending downloads in order. The head item is the one downloading, and each completion
        /// removes index 0 before the next one starts.
        /// </summary>
        private List<RALREVANUpdateAsset> _updateList = new List<RALREVANUpdateAsset>();
        /// <summary>
        /// Size of _updateList when a download run begins, so the finished count is this value
        /// minus what is still queued.
        /// </summary>
        private int _updateCount = 0;
		#region 热更
        /// <summary>
        /// Set by LoadFinish when the major or minor part of the server app version differs from
        /// the running one; GetVersionUpdate also sets it unconditionally.
        /// </summary>
        private bool _forceUpdate = false;
        /// <summary>
        /// Set when only the third version part differs; CheckVersionUpdate then shows a different
        /// message than for a forced update.
        /// </summary>
        private bool _notifyUpdate = false;
        /// <summary>
        /// True when the app version row has 2 in its version column. It takes priority over both
        /// update flags in CheckVersionUpdate and GetVersionUpdate.
        /// </summary>
        private bool _isMaintain = false;
        /// <summary>
        /// The app version row that raised an update flag; CheckVersionUpdate passes its url and
        /// version on.
        /// </summary>
        private Asset _updateAsset;
        /// <summary>
        /// Marker that InitDownloadFile returns instead of a size when the URL check or the size
        /// lookup fails.
        /// </summary>
        private const string EXCEPTION_STR = "exception";
        /// <summary>
        /// One parsed config row: columns 0 to 3 give ID, name, url and version. Neither parser in
        /// this class fills size.
        /// </summary>
        public struct Asset
        {
            public uint ID;
            public string url;
            public int version;
            public string name;
            public string size;
        }
        /// <summary>
        /// Rows with IDs above 100100000 from the hall config list, keyed by ID, with the URL
        /// exactly as written in the list; cleared at each LoadFinish.
        /// </summary>
        private Dictionary<uint, Asset> _SvrConfig = new Dictionary<uint, Asset>();
        /// <summary>
        /// Returns the dictionary itself, so holders see the Clear and Add calls of later
        /// LoadFinish runs.
        /// </summary>
        public Dictionary<uint, Asset> SvrConfig
        {
            get { return _SvrConfig; }
        }

        //年版本检测完成回调
        System.Action<bool, int> _updateCheckFinish = null;
        //地区版本检测完成回调
        System.Action _updateFinish = null;
        //地区单个更新完成回调
        System.Action _curUpdateCallback = null;

        /// <summary>
        /// Game name used as a path segment in CheckUpdateList and LoadCurConfig; test variants map
        /// to their base game's name.
        /// </summary>
        string _curGameName = "";
        #endregion
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access.
        /// </summary>
        public static RALREVANAssetsManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANAssetsManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Runs from the loading view's initFinish event. It resets the version flags and the UI
        /// asset table, and removes itself from initFinish so a later init does not restart the
        /// download. It then starts fetching the hall config list; LoadFinish runs when the list
        /// arrives.
        /// </summary>
        public void DownLoadConfig()
        {
            _forceUpdate = false;
            _notifyUpdate = false;
            _isMaintain = false;
            _updateAsset = new Asset();
            this._loading.ViewComponent.initFinish -= DownLoadConfig;
            this._loading.ViewComponent.Nothing();

            _uiAssets = new Dictionary<SSWYUILib, SSWYUIAsset>();
            string strConfigFileName = "tconfiglist.dp8";
            var strConfigUrl = RALREVANEntry.getConfigServer+"/speconfig/"+ strConfigFileName;
            _configDownLoader = RALREVANDownloadManager.instance.DownLoadAndCache<TextAsset>(RALREVANDownloadManager.Pipe.P1, strConfigFileName, strConfigUrl, 1, LoadFinish, true,true);
            // Removing before adding keeps ConfigListProgress registered only once, even if
            // DownLoadConfig runs again.
            Main.updateEvent -= ConfigListProgress;
            Main.updateEvent += ConfigListProgress;
        }

        /// <summary>
        /// Per-frame handler that maps config download progress onto the first fifth of the loading
        /// bar; for example, 0.5 downloaded shows 0.1. Values below 0.1 are skipped, and any
        /// exception is swallowed so it never propagates to the update event.
        /// </summary>
        void ConfigListProgress()
        {
            try
            {
                if (_configDownLoader.ProgressFloat() < 0.1f) return;//down config list progress > 0.1f
                if (_loading == null) return;
                if (_loading.ViewComponent == null) return;
                this._loading.ViewComponent.SetProgressValue(_configDownLoader.ProgressFloat() * 0.2f);       
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 第一次启动之前，记录登录启动的游戏版本号
        /// </summary>
        public void SaveLastVersion()
        {
            // The key is this object's ToString plus "version", the same key LoadFinish reads to
            // detect a version change since the last launch.
            PlayerPrefs.SetString(ToString() + "version", RALREVANEntry.instance.VERSION_ID);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Runs the same decode steps as LoadFinish on the given bytes and reports only whether
        /// they yield non-empty text. The decoded text is discarded, and any exception from the
        /// steps gives false.
        /// </summary>
        public bool DesEncryptConfiglist(byte[] bytes)
        {
            string contents = string.Empty;
            try
            {
                AssetBundleService bs = new AssetBundleService();
                // Unwrapping with AssetBundleService comes before text decryption, in the same
                // order as LoadFinish.
                bytes = bs.AB(bytes);
                contents = Encoding.Default.GetString(bytes);
                contents = RALREVANDesEncrypt.Decrypt(contents);
                return !string.IsNullOrEmpty(contents);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Callback for the hall config list. It sets the bar to 0.2, unwraps and decrypts the
        /// payload, and releases the downloader. Each non-empty line after the first is parsed as
        /// comma-separated fields, and the ID range of each row decides what happens to it.
        /// Afterwards it initialises config, sends login mode, and passes the remaining rows to the
        /// config manager with ConfigAllFinish as the completion.
        /// </summary>
        private void LoadFinish(string name)
        {
            // Unhooks the progress handler first so it cannot overwrite the 0.2 set next.
            Main.updateEvent -= ConfigListProgress;
            this._loading.ViewComponent.SetProgressValue(0.2f);

            String contents = string.Empty;
            byte[] bytes = _configDownLoader.www.bytes;
            AssetBundleService bs = new AssetBundleService();
            bytes = bs.AB(bytes);
            contents = Encoding.Default.GetString(bytes);
            contents = RALREVANDesEncrypt.Decrypt(contents);
            _configDownLoader.Unload(true);

            // Splitting on '\n' with empty entries removed drops blank lines; the first remaining
            // line is then discarded before parsing.
            List<string> list = new List<string>(contents.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            list.Remove(list[0]);
            Dictionary<uint, Asset> downConfig = new Dictionary<uint, Asset>();
            // Both collections are rebuilt from this list alone. The loading screen entry added
            // below stays in _updateList, because ConfigAllFinish appends to it rather than
            // clearing it.
            _SvrConfig.Clear();
            _updateList.Clear();
            // Version recorded at the last launch; "1.0.1" is used when nothing has been stored.
            string lastVersion = PlayerPrefs.GetString(ToString() + "version", "1.0.1");
            for (int i = 0; i < list.Count; i++)
            {
                // Every row needs at least four fields, and the loading screen row needs a fifth.
                // Fields 0 and 3 must be numeric or Convert throws.
                string[] item = list[i].Split(',');
                Asset asset = new Asset();
                asset.ID = Convert.ToUInt32(item[0]);
                asset.name = item[1];
                asset.version = Convert.ToInt32(item[3]);
                // IDs above 100100000 are server settings, kept with an unchanged URL and
                // reachable through SvrConfig and the GetSvrConfig methods.
                if (asset.ID > 100100000)
                {
                    asset.url = item[2];
                    _SvrConfig.Add(asset.ID, asset);
                }
                else if (asset.ID == 100100000)
                {
                    // The row with ID 100100000 describes the app itself. Its name is a dotted
                    // version compared part by part with VERSION_ID, and its version column marks
                    // maintenance.
                    asset.url = item[2];

                    List<string> curVersion = new List<string>(RALREVANEntry.instance.VERSION_ID.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries));
                    if (asset.name != RALREVANEntry.instance.VERSION_ID)
                    {
                        List<string> newVersion = new List<string>(asset.name.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries));
                        if (newVersion.Count == curVersion.Count)
                        {
                            if (newVersion[0] != curVersion[0] || newVersion[1] != curVersion[1])//强制
                            {
                                _updateAsset = asset;
                                _forceUpdate = true;
                            }
                            else if (newVersion[2] != curVersion[2])//第三版本改变，不强制
                            {
                                _updateAsset = asset;
                                _notifyUpdate = true;
                            }
                        }
                    }
                    // Maintenance is read from the version column, whatever the version names are.
                    _isMaintain = asset.version == 2;
                    // On the first launch after the app version changes, a change in the major or
                    // minor part clears the file cache. Stored 1.1.9 with 1.2.0 running clears it;
                    // 1.2.0 to 1.2.1 does not. The new version is then stored, so this runs once
                    // per change.
                    if (lastVersion != RALREVANEntry.instance.VERSION_ID)
                    {
                        List<string> lastV = new List<string>(lastVersion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries));
                        if (lastV.Count == curVersion.Count)
                        {
                            if (lastV[0] != curVersion[0] || lastV[1] != curVersion[1])
                            {
                                RALREVANCachingMng.CleanFileCache();
                            }
                        }
                        PlayerPrefs.SetString(ToString() + "version", RALREVANEntry.instance.VERSION_ID);
                        PlayerPrefs.Save();
                    }
                }
                else if (asset.ID == 100000001)
                {
                    // ID 100000001 holds the loading screen assets. They are queued only when
                    // their version differs from the one stored under "LoadingMediatorversion",
                    // whose default of -1 queues them on a first run.
                    asset.url = item[2];
                    int size = int.Parse(item[4]);
                    int ver = PlayerPrefs.GetInt("LoadingMediatorversion", -1);
                    if (ver != asset.version)
                    {
                        // The new version is stored before the download is queued, so on the next
                        // launch it counts as current even if this download does not finish.
                        PlayerPrefs.SetInt("LoadingMediatorversion", asset.version);
                        PlayerPrefs.Save();
                        RALREVANUpdateAsset updateUIAsset = new RALREVANUpdateAsset(0, asset.url, asset.version, asset.name, size);
                        _updateList.Add(updateUIAsset);
                    }
                }
                else
                {
                    // Every other row is a config file whose URL is the local path prefix plus the
                    // listed path; the config manager loads these.
                    asset.url = RALREVANEntry.getpath + item[2];
                    downConfig.Add(asset.ID, asset);
                }
            }
    
            // These steps run before the config manager load, and ConfigAllFinish continues the
            // sequence once every listed config has loaded.
            RALREVANEntry.instance.ConfigInit();
            RALREVANRoomPController roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            roomProxy.SendToServerLoginMode();//大厅模式，在connect成功后发送sockt
            RALREVANConfigManager.instance.Load(downConfig, ConfigAllFinish);
        }

        /// <summary>
        /// Builds a package URL from a row's path (field 2) and type (field 3). Type -1 drops any
        /// ".patch" and appends "_1.patch", so "pkg/app.patch" becomes "pkg/app_1.patch". Types 0
        /// and 1 append ".apk" when it is absent. Other types return the path as is, and a null or
        /// empty row returns an empty string.
        /// </summary>
        string DealUrl(string[] item)
        {
            string ret = string.Empty;
            if (item != null && item.Length > 0)
            {
                ret = item[2]; 
                if (item[3] == "-1")
                {
                    if (ret.Contains(".patch"))
                    {
                        ret = ret.Replace(".patch", string.Empty);
                    }
                    ret = ret + "_" + 1 + ".patch";
                    return ret;
                }
                else if (item[3] == "0" || item[3] == "1")
                {
                    if (!ret.Contains(".apk"))
                        ret = ret + ".apk";
                    return ret;
                }
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Opens the loading view and arranges for DownLoadConfig to run when the view raises
        /// initFinish. When ViewComponent already exists, the handler is attached before the show
        /// notification; otherwise it is attached after the notification.
        /// </summary>
        public void Loading()
        {
            bool isLoading = false;
            _loading = GameFacade.Instance.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
            if (_loading.ViewComponent != null)
            {
                isLoading = true;
                _loading.ViewComponent.initFinish += DownLoadConfig;//Main.ShowView - >initFinish->DownLoadConfig
            }
            GameFacade.Instance.SendNotification("LoadingMediatorshow");
            if (!isLoading)
            {
                _loading.ViewComponent.initFinish += DownLoadConfig;//Main.ShowView - >initFinish->DownLoadConfig
            }
        }


        /// <summary>
        /// Returns null for a library that InitUIAsset has not registered.
        /// </summary>
        public SSWYUIAsset GetUIAsset(SSWYUILib lib)
        {
            if (!_uiAssets.ContainsKey(lib))
            {
                return null;
            }
            else
            {
                return _uiAssets[lib];
            }
        }

        /// <summary>
        /// Per-frame handler during downloads. It shows the head item's own progress, or a full bar
        /// once the list is empty.
        /// </summary>
        private void UpdateProgress()
        {
            if (_updateList.Count > 0)
            {
                _loading.ViewComponent.SetProgressValue(_updateList[0].progress, false);
            }
            else
            {
                _loading.ViewComponent.SetProgressValue(1f);
            }

        }

        /// <summary>
        /// Completion of the hall config load. It initialises room data and the game server IP list
        /// from server setting 100100009. It then asks each resource manager for its outdated
        /// items, appends them to _updateList after any loading screen entry, and sums their sizes.
        /// Downloads start at once on a LAN connection or when the sum is small, and otherwise only
        /// after the user is asked. With nothing to download, the load chain starts directly.
        /// </summary>
        private void ConfigAllFinish()
        {
            RALREVANCreateRoomPController createRoom = GameFacade.Instance.RetrieveProxy(PureMVC.Patterns.Proxy.NAME) as RALREVANCreateRoomPController;
            createRoom.InitRoomUIData();
            // Uses the indexer, so the hall config list must contain ID 100100009 or this line
            // throws.
            string strIpList = Instance.SvrConfig[100100009].url;
            GameRoomList.InitGameServerIp(strIpList);
            SupportClient.SetKValue(RALREVANConfigManager.instance.Get(RALREVANConfigManager.ConfigLib.spsvr_kval));
            this._loading.ViewComponent.SetProgressValue(0.4f);

            // Sizes from each list are summed here; the loading screen entry queued in LoadFinish
            // is not part of this total.
            int total = 0;
            List<RALREVANUpdateAsset> list = InitUIAsset();
            total += GetUpdateResSize(list);
            _updateList.AddRange(list);

            //C#热更3.0资源管理
            list = RALREVANPatchManager.Instance.Init();
            total += GetUpdateResSize(list);
            _updateList.AddRange(list);

            //lua资源管理
            list = RALREVANLuaResManager.Instance.Init();
            total += GetUpdateResSize(list);
            _updateList.AddRange(list);

            list = RALREVANHallSceneManager.Instance.Init();

            total += GetUpdateResSize(list);
            _updateList.AddRange(list);

            list = RALREVANAudioClipManager.Instance.Init();
            total += GetUpdateResSize(list);
            _updateList.AddRange(list);

            //对资源的计算数量进行类属细化
            {
                //texture res
                list = RALREVANTextureResManager.Instance.Init();
                total += GetUpdateResSize(list);
                _updateList.AddRange(list);

                //头像资源管理
                list = RALREVANHeadIconResManager.Instance.Init();
                total += GetUpdateResSize(list);
                _updateList.AddRange(list);

                list = RALREVANShareIconResManager.Instance.Init();
                total += GetUpdateResSize(list);
                _updateList.AddRange(list);

                list = RALREVANPokerResManager.Instance.Init();
                total += GetUpdateResSize(list);
                _updateList.AddRange(list);
            }

            RALREVANStorePController store = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            store.InitLib();

            RALREVANTextManager.Instance.Load();
            // Snapshot used by SetProgress, which reports finished items as this count minus what
            // remains.
            _updateCount = _updateList.Count;
            if (_updateCount > 0)
            {
                // On connections other than a local area network, large downloads need the user's
                // consent first.
                if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
                    Download_CallBack();
                }
                else
                {
                    // The total is divided by 1024 and shown with an "M" suffix. A total of 3072
                    // gives 3.0, above the 2.5 limit, so the prompt appears; 2048 gives 2.0 and
                    // downloads at once.
                    float updatesize = total * 1.0f / 1024;
                    if (updatesize > 2.5f)
                    {
                        string message = "发现新的版本(" + updatesize.ToString("0.0") + "M)立即更新?";
                        GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo("获取更新", message , 
                            "退出游戏", "更新", ExitGame_CallBack, Download_CallBack, BtnColor.red, BtnColor.green, false));
                    }
                    else
                        Download_CallBack();
                }
            }
            else
            {
                LoadNext();
            }
        }

        void ExitGame_CallBack()
        {
            XDataMessage.ExitApp();
        }

        /// <summary>
        /// Starts the sequential download at the head of _updateList and hooks per-frame progress.
        /// Callers reach it only with a non-empty list.
        /// </summary>
        private void Download_CallBack()
        {
            // Called before the first download, so the counter shows 0 of N.
            SetProgress();
            _updateList[0].StartDownload(UpdateCallBack);
            Main.updateEvent -= UpdateProgress;
            Main.updateEvent += UpdateProgress;
        }

        /// <summary>
        /// Runs when the head item finishes. It removes that item and refreshes the counter, then
        /// starts the next item; once the list is empty it unhooks progress and begins the load
        /// chain.
        /// </summary>
        private void UpdateCallBack(string name)
        {
            _updateList.RemoveAt(0);
            SetProgress();
            if (_updateList.Count == 0)
            {
                Main.updateEvent -= UpdateProgress;
                LoadNext();
            }
            else
            {
                _updateList[0].StartDownload(UpdateCallBack);
            }
        }

        /// <summary>
        /// For example, with 5 queued and 3 left it shows 2 of 5.
        /// </summary>
        private void SetProgress()
        {
            _loading.ViewComponent.SetProgress(_updateCount - _updateList.Count, _updateCount);
        }

        /// <summary>
        /// Registers every row of the uilist config as a UI asset, with the local path prefix added
        /// to its URL. Row fields are ID, name, path, version and size. Add is used, so a duplicate
        /// ID in the list throws.
        /// </summary>
        private List<RALREVANUpdateAsset> InitUIAsset()
        {
            List<RALREVANUpdateAsset> updateList = new List<RALREVANUpdateAsset>();
            List<string> contents = RALREVANConfigManager.instance.Parse(RALREVANConfigManager.ConfigLib.uilist);
            foreach (string content in contents)
            {
                string[] fields = content.Split(',');
                uint lib = Convert.ToUInt32(fields[0]);
                int ver = Convert.ToInt32(fields[3]);
                int size = Convert.ToInt32(fields[4]); 
               string url = RALREVANEntry.getpath + fields[2];
                SSWYUIAsset ui = new SSWYUIAsset(lib, fields[1],url,ver);
                _uiAssets.Add(ui.ID, ui);
                // Only items for which nUpdateVersion returns true are queued for download.
                if (RALREVANCachingMng.nUpdateVersion(ui.Url, ui.Version))
                {
                    RALREVANUpdateAsset updateUIAsset = new RALREVANUpdateAsset(0, ui.Url, ui.Version, ui.Name, size);
                    updateList.Add(updateUIAsset);
                }
            }
            return updateList;
        }

        /// <summary>
        /// Same as InitUIAsset, but reads a game's own config by key and overwrites existing
        /// entries, so a game can replace hall UI libraries that share an ID.
        /// </summary>
        private List<RALREVANUpdateAsset> InitUIAsset(uint key)
        {
            List<RALREVANUpdateAsset> updateList = new List<RALREVANUpdateAsset>();
            List<string> contents = RALREVANConfigManager.instance.ParseCur(key);
            foreach (string content in contents)
            {
                string[] fields = content.Split(',');
                uint lib = Convert.ToUInt32(fields[0]);
                int ver = Convert.ToInt32(fields[3]);
                int size = Convert.ToInt32(fields[4]);
                string url = RALREVANEntry.getpath + fields[2];
                SSWYUIAsset ui = new SSWYUIAsset(lib, fields[1], url, ver);
                if (_uiAssets.ContainsKey(ui.ID))
                {
                    _uiAssets[ui.ID] = ui;
                }
                else
                {
                    _uiAssets.Add(ui.ID, ui);
                }
                if (RALREVANCachingMng.nUpdateVersion(ui.Url, ui.Version))
                {
                    RALREVANUpdateAsset updateUIAsset = new RALREVANUpdateAsset(0, ui.Url, ui.Version, ui.Name, size);
                    updateList.Add(updateUIAsset);
                }
            }
            return updateList;
        }

        /// <summary>
        /// Subscribes LoadAudioClip to the alert mediator's load event before requesting the load,
        /// so the completion is not missed; LoadAudioClip unsubscribes itself.
        /// </summary>
        private void LoadUI()
        {
            RALREVANAlertMController _alert = GameFacade.Instance.RetrieveMediator("AlertMediator") as RALREVANAlertMController;
            _alert.loadFinishWithName += LoadAudioClip;
            GameFacade.Instance.SendNotification("AlertMediatorload");
        }

        /// <summary>
        /// Start of the load chain after all downloads; each step's completion callback starts the
        /// next step.
        /// </summary>
        private void LoadNext()//查更新完成
        {
            this._loading.ViewComponent.NothingStr();
            RALREVANPatchManager.Instance.StartLoading(LoadLuaRes);
        }
        /// <summary>
        /// Patch loading completion. Lua resources load with no callback, and the chain moves on
        /// without waiting for them.
        /// </summary>
        void LoadLuaRes(bool flag)
        {
            RALREVANPatchManager.Instance.Repair();
            RALREVANLuaResManager.Instance.StartLoading(null);//Lua异步加载，不等它完成
            LoadPatchResFinish(true);//直接进入异步加载流程
        }
        /// <summary>
        /// Repair runs again here, in addition to the call in LoadLuaRes, and then texture loading
        /// starts.
        /// </summary>
        void LoadPatchResFinish(bool flag)
        {
            RALREVANPatchManager.Instance.Repair();

            LoadTextureRes();
        }
        private void LoadTextureRes()
        {
            RALREVANTextureResManager.Instance.StartLoading(LoadTextureResFinish);//RALREVANTextureResManager加载UI资源
        }
        private void LoadTextureResFinish(bool flag)
        {
            LoadHeadIconRes();
        }
        //头像资源加载
        private void LoadHeadIconRes()
        {
            RALREVANHeadIconResManager.Instance.StartLoading(LoadHeadIconResFinish);//RALREVANHeadIconResManager加载头像资源
        }
        /// <summary>
        /// Head icons are done; poker resources load next, then share icons.
        /// </summary>
        private void LoadHeadIconResFinish(bool flag)
        {
            RALREVANPokerResManager.Instance.StartLoading(LoadPokerResFinish);//RALREVANPokerResManager加载牌局资源

        }
        void LoadPokerResFinish(bool flag)
        {
            LoadShareIconRes();
        }
        private void LoadShareIconRes()
        {
            RALREVANShareIconResManager.Instance.StartLoading(LoadShareIconResFinish);

        }
        /// <summary>
        /// Only a true flag continues to the UI load. With false, the chain stops here and login is
        /// not reached from this path.
        /// </summary>
        private void LoadShareIconResFinish(bool flag)
        {
            if (flag)
                LoadUI();
        }

        /// <summary>
        /// UI load completion. It unsubscribes itself and runs the version check. Only when no
        /// maintenance or update message is needed does it reset the UP_Assets preference and load
        /// audio, which leads to login.
        /// </summary>
        private void LoadAudioClip(string name)
        {
            RALREVANAlertMController _alert = GameFacade.Instance.RetrieveMediator("AlertMediator") as RALREVANAlertMController;
            _alert.loadFinishWithName -= LoadAudioClip;
            bool update = CheckVersionUpdate();
            if (!update)
            {
                PlayerPrefs.SetInt(RALREVANConstant.UP_Assets, 0);
                PlayerPrefs.Save();
                StartLoadingAudioClip();
            }
        }

        /// <summary>
        /// Resets the three stored counters for the incremental download, merge and install steps
        /// to zero.
        /// </summary>
        public void ResetUpdateFailedTime()
        {
            PlayerPrefs.SetInt("Incrementally Update Download Time", 0);
            PlayerPrefs.SetInt("Incrementally Update Merge Time", 0);
            PlayerPrefs.SetInt("Incrementally Update Install Time", 0);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Points the incremental update proxy at config ID 100100033 and at installing the client
        /// itself, then checks the stored update row.
        /// </summary>
        private bool CheckVersionUpdate()
        {
            RALREVANIncrementallyUpdatePController _inc = GameFacade.Instance.RetrieveProxy(RALREVANIncrementallyUpdatePController.NAME) as RALREVANIncrementallyUpdatePController;
            _inc.Md5ConfigId = 100100033;
            _inc.IsInstalMine = true;
            return CheckVersionUpdate(_updateAsset.url, _updateAsset.version);
        }

        /// <summary>
        /// 更新要求
        /// </summary>
        /// <param name="url">对应文件的url</param>
        /// <param name="type">文件类别[-1：一次更新包patch，0：apk文件，1：ipa文件，2：zip包，3：loading界面素材更新</param>
        /// <returns>更新要求是否需要强制触发</returns>
        public bool CheckVersionUpdate(string url, int type)
        {
            // Maintenance takes priority over a forced update, which takes priority over a notice.
            // True is returned whenever any of them shows a message. The URL given to the message
            // box comes from server setting 100100020, which must exist or the indexer throws.
            bool ret = true;
            Asset phone =  Instance.SvrConfig[100100020];
            url = phone.url;
            if (_isMaintain)
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("130060"), RALREVANTextManager.Instance.GetByID("130006"), Exit, false));
            }
            else if (_forceUpdate)
            {
                XDataMessage.clientMsgEvent.On_MessageBox(1, 0, RALREVANTextManager.Instance.GetByID("130007"), RALREVANTextManager.Instance.GetByID("130029"), "2", url);
            }
            else if (_notifyUpdate)
            {
                XDataMessage.clientMsgEvent.On_MessageBox(2, 0, RALREVANTextManager.Instance.GetByID("130036"), RALREVANTextManager.Instance.GetByID("130046"), "2", url);
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// On a LAN connection it starts the incremental update at once. Otherwise it shows a
        /// message built from text 130008 with the size.
        /// </summary>
        private void CheckWifi(string sizeStr, string url)
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                GameFacade.Instance.SendNotification("incrementally update");//标准包原始数据生成
            }
            else
            {
                XDataMessage.clientMsgEvent.On_MessageBox(1, 0, RALREVANTextManager.Instance.GetByID("130007"), RALREVANTextManager.Instance.GetByID("130008", sizeStr), "2", url);
            }
        }

        /// <summary>
        /// Sets forceUpdate, then shows the maintenance alert and stops if maintenance is active.
        /// For types -1 and 0 it measures the package. A failed measurement shows the error alert,
        /// and a size of "0.00" starts the update with no prompt. Any other size is shown with the
        /// game name before the user starts it. Other types prompt with the game name only.
        /// </summary>
        public void GetVersionUpdate(string url, int type, string gamename, bool isUpdateMine)
        {
            _forceUpdate = true;
            if (_isMaintain)
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("130060"), RALREVANTextManager.Instance.GetByID("130006"), Exit, false));
                return;
            }
            if (type == -1 || type == 0)
            {
                string size = InitDownloadFile(url, type);
                if (size.Equals(EXCEPTION_STR))
                {
                    UpdateException(false);
                    return;
                }
                // With the F format used by InitDownloadFile, a measured size of zero gives "0.00"
                // under the usual two-decimal culture setting.
                if (size == "0.00")
                {
                    UpdateNewVersion();
                }
                else
                {
                    GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130007"), RALREVANTextManager.Instance.GetByID("130159", gamename, size), RALREVANTextManager.Instance.GetByID("130009"), UpdateNewVersion, true));
                }
            }
            else
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130007"), RALREVANTextManager.Instance.GetByID("130160", gamename), RALREVANTextManager.Instance.GetByID("130009"), UpdateNewVersion, true));
            }
        }

        /// <summary>
        /// The confirm button of every update prompt leads here.
        /// </summary>
        private void UpdateNewVersion()
        {
            RALREVANInputMng.instance.Start("AlertMediator");
        }

        /// <summary>
        /// 初始化更新文件
        /// </summary>
        /// <param name="url">下载url</param>
        /// <param name="version">版本</param>
        /// <returns>更新文件大小</returns>
        private string InitDownloadFile(string url, int version)
        {
            // The URL must name an .apk, .patch or .ipa file. If it does not, or if the proxy
            // reports -1 as the size, the exception marker is returned instead of a size.
            if (string.IsNullOrEmpty(url) || (!url.Contains(".apk") && !url.Contains(".patch") && !url.Contains(".ipa")))
            {

                return EXCEPTION_STR;
            }
            RALREVANIncrementallyUpdatePController _inc = GameFacade.Instance.RetrieveProxy(RALREVANIncrementallyUpdatePController.NAME) as RALREVANIncrementallyUpdatePController;
            _inc.InitUpdateFile(url, version);
            float nSize = _inc.GetUpdateSize();
            if (nSize == -1)
            {
                return EXCEPTION_STR;
            }
            // Fixed-point format; for example, 3.5 becomes "3.50" with the usual two default
            // decimals.
            return string.Format("{0:F}", nSize);
            
        }

        /// <summary>
        /// With isUpdateMine true, the alert offers exit and a service call; with false it offers
        /// the service call only. GetVersionUpdate passes false.
        /// </summary>
        private void UpdateException(bool isUpdateMine = true)
        {
            if (isUpdateMine)
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130147"), RALREVANTextManager.Instance.GetByID("130148"), RALREVANTextManager.Instance.GetByID("130150"), RALREVANTextManager.Instance.GetByID("130149"), Exit, ServiceTel, BtnColor.red, BtnColor.green, false));
            }
            else
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130147"), RALREVANTextManager.Instance.GetByID("130148"), RALREVANTextManager.Instance.GetByID("130149"), ServiceTel, true));
            }
        }

        private void ServiceTel()
        {
            GameFacade.Instance.SendNotification("call Phone num", RALREVANTextManager.Instance.GetByID("260017"));
        }

        private void Exit()
        {
            GameFacade.Instance.SendNotification("exit application");
        }

        public void StartLoadingAudioClip()
        {
            RALREVANAudioClipManager.Instance.StartLoading(OnLogin);
        }

        /// <summary>
        /// Audio loading completion. It shows the loading view again with the bar at 0.6 and sends
        /// the login notification.
        /// </summary>
        private void OnLogin(bool val)
        {
            GameFacade.Instance.SendNotification("LoadingMediatorshow");
            this._loading.ViewComponent.NothingStr("正在登录");
            this._loading.ViewComponent.SetProgressValue(0.6f);

            GameFacade.Instance.SendNotification("login");
        }
        #region BHTmj机制
        /// <summary>
        /// Starts the per-game update check. It marks client init incomplete, stores the callback,
        /// and derives the game name, with test builds sharing the base game's name. It then
        /// downloads that game's config list, and LoadCurConfig continues. The callback later
        /// receives whether anything needs downloading and the total size.
        /// </summary>
        public void CheckUpdateList(System.Action<bool, int> updateCheckFinish)
        {
            ElteNo.GameHall.ClientMessageEvent.InitComplete = false;
            _updateCheckFinish = updateCheckFinish;
            _curGameName = GlobalVar.GetGameIdType(GlobalVar.GAME_ID).ToString();
            if((GlobalVar.GetGameIdType(GlobalVar.GAME_ID) == GameId_Type.GAME_BHT_TEST) || (GlobalVar.GetGameIdType(GlobalVar.GAME_ID) == GameId_Type.GAME_BHT))
            {
                _curGameName = GameId_Type.GAME_BHT.ToString();
            }
            if ((GlobalVar.GetGameIdType(GlobalVar.GAME_ID) == GameId_Type.GAME_YSMJ) || (GlobalVar.GetGameIdType(GlobalVar.GAME_ID) == GameId_Type.GAME_YSMJ_TEST))
            {
                _curGameName = GameId_Type.GAME_YSMJ.ToString();
            }
            if ((GlobalVar.GetGameIdType(GlobalVar.GAME_ID) == GameId_Type.GAME_MCMJ) || (GlobalVar.GetGameIdType(GlobalVar.GAME_ID) == GameId_Type.GAME_MCMJ_TEST))
            {
                _curGameName = GameId_Type.GAME_MCMJ.ToString();
            }
            if ((GlobalVar.GetGameIdType(GlobalVar.GAME_ID) == GameId_Type.GAME_HHMJ))
            {
                _curGameName = GameId_Type.GAME_HHMJ.ToString();
            }
            if ((GlobalVar.GetGameIdType(GlobalVar.GAME_ID) == GameId_Type.GAME_HXMJ))
            {
                _curGameName = GameId_Type.GAME_HXMJ.ToString();
            }
            if ((GlobalVar.GetGameIdType(GlobalVar.GAME_ID) == GameId_Type.GAME_NDGMJ))
            {
                _curGameName = GameId_Type.GAME_NDGMJ.ToString();
            }
            if ((GlobalVar.GetGameIdType(GlobalVar.GAME_ID) == GameId_Type.GAME_TDHMJ))
            {
                _curGameName = GameId_Type.GAME_TDHMJ.ToString();
            }
            string url = RALREVANEntry.getConfigServer+"/spegame/"+ _curGameName + "/config/configlist";
            _configDownLoader = RALREVANDownloadManager.instance.DownLoadAndCache<TextAsset>(RALREVANDownloadManager.Pipe.P0, "configlist", url, 1, LoadCurConfig, true, true);
        }

        /// <summary>
        /// The game list is read as plain text, with no decoding step, unlike the hall list. Its
        /// first line is skipped, and URLs are built as local path + "/spegame/" + game name +
        /// field 2. A duplicate ID throws in Add.
        /// </summary>
        private void LoadCurConfig(string name)
        {
            string text = _configDownLoader.Get().text;
            _configDownLoader.Unload(true);

            List<string> list = new List<string>(text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            list.Remove(list[0]);
            Dictionary<uint, Asset> downConfig = new Dictionary<uint, Asset>();
            foreach (string item in list)
            {
                // Trim removes surrounding whitespace, including a trailing '\r', before the
                // fields are split.
                string[] fields = item.Trim().Split(',');
                Asset asset = new Asset();
                asset.ID = Convert.ToUInt32(fields[0]);
                asset.name = fields[1];
                asset.url = RALREVANEntry.getpath + "/spegame/"+ _curGameName + fields[2];
                asset.version = Convert.ToInt32(fields[3]);
                downConfig.Add(asset.ID, asset);
            }
            RALREVANConfigManager.instance.LoadCurConfig(downConfig, CurConfigAllFinish);
        }

        /// <summary>
        /// Rebuilds _updateList for the current game. Each game family uses IDs ending in 4 for
        /// audio, 3 for UI, 5 for scenes and 6 for models, and some families skip models or scenes.
        /// Game types without a case leave the list empty, so the callback reports nothing to
        /// download.
        /// </summary>
        private void CurConfigAllFinish()
        {
            _updateList.Clear();
            int total = 0;
            List<RALREVANUpdateAsset> list = null;
            switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
            {
                case GameId_Type.GAME_BHT:
                case GameId_Type.GAME_BHT_TEST:
                    #region BHTmj---COMMON 
                    list = RALREVANAudioClipManager.Instance.InitCur(101000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(101000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);

                    list = RALREVANSceneManager.Instance.Init(101000005);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    List<string> listBHT = RALREVANConfigManager.instance.ParseCur(101000006);
                    list = RALREVANModelManager.Instance.Init(listBHT);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
                case GameId_Type.GAME_YSMJ:
                case GameId_Type.GAME_YSMJ_TEST:
                    #region YSMJ---COMMON 
                    list = RALREVANAudioClipManager.Instance.InitCur(111000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(111000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);

                    list = RALREVANSceneManager.Instance.Init(111000005);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    List<string> listYSMJ = RALREVANConfigManager.instance.ParseCur(111000006);
                    list = RALREVANModelManager.Instance.Init(listYSMJ);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
                case GameId_Type.GAME_MCMJ:
                case GameId_Type.GAME_MCMJ_TEST:
                    #region MCMJ---COMMON 
                    list = RALREVANAudioClipManager.Instance.InitCur(112000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(112000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);

                    list = RALREVANSceneManager.Instance.Init(112000005);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    List<string> listMCMJ = RALREVANConfigManager.instance.ParseCur(112000006);
                    list = RALREVANModelManager.Instance.Init(listMCMJ);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
                case GameId_Type.GAME_TDHMJ:
                    #region TDHMJ---COMMON 
                    list = RALREVANAudioClipManager.Instance.InitCur(114000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(114000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);

                    list = RALREVANSceneManager.Instance.Init(114000005);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    List<string> listTDHMJ = RALREVANConfigManager.instance.ParseCur(114000006);
                    list = RALREVANModelManager.Instance.Init(listTDHMJ);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
                case GameId_Type.GAME_HHMJ:
                    #region HHMJ---COMMON 
                    list = RALREVANAudioClipManager.Instance.InitCur(116000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(116000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);

                    list = RALREVANSceneManager.Instance.Init(116000005);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    List<string> listHHMJ = RALREVANConfigManager.instance.ParseCur(116000006);
                    list = RALREVANModelManager.Instance.Init(listHHMJ);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
                case GameId_Type.GAME_HXMJ:
                case GameId_Type.ZJMJ:
                    #region HXMJ---COMMON 
                    list = RALREVANAudioClipManager.Instance.InitCur(117000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(117000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);

                    list = RALREVANSceneManager.Instance.Init(117000005);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    List<string> listHXMJ = RALREVANConfigManager.instance.ParseCur(117000006);
                    list = RALREVANModelManager.Instance.Init(listHXMJ);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
                case GameId_Type.GAME_NDGMJ:
                    #region NDGMJ---COMMON 
                    list = RALREVANAudioClipManager.Instance.InitCur(118000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(118000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);

                    list = RALREVANSceneManager.Instance.Init(118000005);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    List<string> listNDGMJ = RALREVANConfigManager.instance.ParseCur(118000006);
                    list = RALREVANModelManager.Instance.Init(listNDGMJ);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
                case GameId_Type.GAME_WANGSAN:
                    #region WANGSAN---COMMON 
                    list = RALREVANAudioClipManager.Instance.InitCur(103000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(103000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = RALREVANSceneManager.Instance.Init(103000005);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
                case GameId_Type.GAME_HHDDZ:
                    #region HHDDZ---COMMON
                    list = RALREVANAudioClipManager.Instance.InitCur(105000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(105000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = RALREVANSceneManager.Instance.Init(105000005);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
                case GameId_Type.GAME_DDZ:
                    #region DDZ---COMMON
                    list = RALREVANAudioClipManager.Instance.InitCur(110000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(110000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = RALREVANSceneManager.Instance.Init(110000005);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
                case GameId_Type.GAME_GDMJ:
                    #region GDMJ
                    list = RALREVANAudioClipManager.Instance.InitCur(113000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(113000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = RALREVANSceneManager.Instance.Init(113000005);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
                case GameId_Type.GAME_JZDFIVE:
                    #region JZDFIVE---COMMON
                    list = RALREVANAudioClipManager.Instance.InitCur(115000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(115000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = RALREVANSceneManager.Instance.Init(115000005);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
                case GameId_Type.GAME_JZDFOUR:
                    // This family and the classic game clear the scene manager and queue only
                    // audio and UI items.
                    RALREVANSceneManager.Instance.Clear();
                    #region JZDFOUR---COMMON 
                    list = RALREVANAudioClipManager.Instance.InitCur(108000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(108000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
                case GameId_Type.GAME_CLASSIC:
                    RALREVANSceneManager.Instance.Clear();
                    #region CLASSIC_GAME-COMMON
                    list = RALREVANAudioClipManager.Instance.InitCur(109000004);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    list = InitUIAsset(109000003);
                    total += GetUpdateResSize(list);
                    _updateList.AddRange(list);
                    #endregion
                    break;
            }
            // With nothing queued, client init is marked complete at once; otherwise it stays
            // incomplete until StartUpdate empties the list.
            _updateCount= _updateList.Count;
            if (_updateCount > 0)
            {
                if (_updateCheckFinish != null)
                {
                    _updateCheckFinish(true, total);
                }
            }
            else
            {
                ClientMessageEvent.InitComplete = true;
                if (_updateCheckFinish != null)
                {
                    _updateCheckFinish(false, total);
                }
            }
        }

        /// <summary>
        /// 获取下载列表资源大小
        /// </summary>
        /// <param name="list">下载列表</param>
        /// <returns>资源总大小</returns>
        private int GetUpdateResSize(List<RALREVANUpdateAsset> list)
        {
            // Sums _size over the list; an empty list gives 0.
            int total = 0;
            for (int i = 0; i < list.Count; i++)
            {
                total += list[i]._size;
            }
            return total;
        }

        public void StartUpdate(System.Action updateFinish)
        {
            StartUpdate(updateFinish, null);
        }

        public void StartUpdate(System.Action updateFinish, System.Action curUpdateCallBack)
        {
            // Downloads the list built by CurConfigAllFinish one item at a time. With an empty
            // list nothing starts, and updateFinish is not called.
            _updateFinish = updateFinish;
            _curUpdateCallback = curUpdateCallBack;
            if (_updateList.Count > 0)
            {
                _updateList[0].StartDownload(UpdateCurCallBack);
            }
        }

        /// <summary>
        /// curUpdateCallback fires only between items, not after the last one. updateFinish fires
        /// once the list is empty, after InitComplete has been set.
        /// </summary>
        private void UpdateCurCallBack(string name)
        {
            _updateList.RemoveAt(0);
            if (_updateList.Count == 0)
            {
                ClientMessageEvent.InitComplete = true;
                if (_updateFinish != null)
                {
                    _updateFinish();
                }
            }
            else
            {
                if (_curUpdateCallback != null)
                {
                    _curUpdateCallback();
                }
                _updateList[0].StartDownload(UpdateCurCallBack);
            }
        }
        #endregion
        /// <summary>
        /// Number of items finished in the current run.
        /// </summary>
        public int curUpdateIndex
        {
            get { return _updateCount - _updateList.Count; }
        }

        public int totalUpdateCount
        {
            get { return _updateCount; }
        }

        /// <summary>
        /// The head item's progress, or 1 when nothing remains.
        /// </summary>
        public float curUpdateProgress
        {
            get
            {
                if (_updateList.Count == 0) return 1;
                return _updateList[0].progress;
            }
        }

        /// <summary>
        /// Returns an empty string when the key is absent.
        /// </summary>
        public string GetSvrConfigName(uint key)
        {
            string ret = string.Empty;
            if (_SvrConfig != null && _SvrConfig.ContainsKey(key))
            {
                Asset svrC = _SvrConfig[key];
                ret= svrC.name;
            }
            return ret;
        }

        /// <summary>
        /// Returns an empty string when the key is absent.
        /// </summary>
        public string GetSvrConfigUrl(uint key)
        {
            string ret = string.Empty;
            if (_SvrConfig != null && _SvrConfig.ContainsKey(key))
            {
                Asset svrC = _SvrConfig[key];
                ret = svrC.url;
            }
            return ret;
        }

        /// <summary>
        /// Returns -1 when the key is absent, which callers can tell apart from a real version of
        /// 0.
        /// </summary>
        public int GetSvrConfigVersion(uint key)
        {
            int ret = -1;
            if (_SvrConfig != null && _SvrConfig.ContainsKey(key))
            {
                Asset svrC = _SvrConfig[key];
                ret = svrC.version;
            }
            return ret;
        }
    }
}
