/*
 * Loads the lobby's text configuration files from downloaded asset bundles and hands them out as
 * raw strings or as lists of lines. Load starts one cached download per ConfigLib entry that is
 * present in the asset map. Every finished download calls LoadFinish, but only the call that finds
 * all downloads done copies each file's text into _configValue and then fires the caller's
 * callback. LoadCurConfig and LoadCurFinish do the same for an arbitrary set of numeric ids,
 * keeping their results in separate dictionaries. Get, Parse, GetCur and ParseCur only read those
 * dictionaries, so they must be called after the matching callback has fired.
 */
using PureMVC.Patterns;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class RALREVANConfigManager
    {
        /// <summary>
        /// 由于静态构造啥导致的配置文件的路径不对（也就是说改变了配置文件的资源id），用此脚本指定大厅的配置路径，保证动态链接库都能使用
        /// 避免重复写一个Configmanager,造成重复功能
        /// </summary>
        public enum ConfigLib : uint
        {
            text = 100000002,                    //面板UI
            uilist = 100000003,                  //面板UI
            music = 100000004,                   //面板声音
            shareiconlist = 100000006,           //要上传的头像id表
            headiconlist = 100000007,            //可切换的头像表（包含省市字段）
            area = 100000008,                    //省市字段
            texturelist = 100000009,             //麻将牌
            cz_net_type = 100000010,             //充值类型
            cz_card = 100000011,                 //可充值卡
            lua = 100000015,
            RollingBallPathConfig = 100000016,   //轮子配置文件
            scene = 100000017,                   //场景与service/ui/resource/中图片id关系表
            head_portrait = 100000018,           //头像配置
            game_list = 100000020,               //游戏配置
            roomtype_list = 100000022,           //房间类型配置  暂时没用
            spsvr_kval = 100000026,              //新节点缓存列表
            FriendRoom = 100000028,              //好友局配置
            GPS_crl = 100000029,                 //gps警告距离
            pokerlist = 100000030,               //条子列表
            repair = 100000031,                  //修复配置表
            CreateRoom = 100000032              //创建房间配置
        }

        /// <summary>
        /// 动物快跑插件配置表
        /// </summary>
        public enum AnimalrunConfigLib : uint
        {
            uilist = 108000003,                  //面板UI 
            music = 108000004,                   //面板声音        
            scenelist = 108000005,               //场景界面       
            room_dwkp = 108000017,
            Data = 108000030
        }

        /// <summary>
        /// 混合麻将配置表
        /// </summary>
        public enum MahjongConfigLib : uint
        {
            uilist = 101000003,                  //面板UI 
            music = 101000004,                   //面板声音        
            scenelist = 101000005,               //场景界面   
            model = 101000006,                   //模型配置 决定场景高低
            action = 101000016,                  //操作提示 碰杠胡等
            room_hhmj = 101000017,
            interesting = 101000019,             //趣味内容
        }
        /// <summary>
        /// 将乐麻将配置表
        /// </summary>
        public enum HZmjConfigLib : uint
        {
            uilist = 106000003,                  //面板UI 
            music = 106000004,                   //面板声音        
            scenelist = 106000005,               //场景界面   
            model = 106000006,                   //模型配置 决定场景高低
            action = 106000016,                  //操作提示 碰杠胡等
            room_hhmj = 106000017,
            interesting = 106000019,             //趣味内容
        }

        /// <summary>
        /// 三个红中配置表
        /// </summary>
        public enum ZHjMajongConfiglib : uint {
            uilist = 118000003,                  //面板UI 
            music = 118000004,                   //面板声音        
            scenelist = 118000005,               //场景界面   
            model = 118000006,                   //模型配置 决定场景高低
            action = 118000016,                  //操作提示 碰杠胡等
            room_hhmj = 118000017,
            interesting = 118000019,             //趣味内容            
        };

        /// <summary>
        /// 邵阳麻将配置表
        /// </summary>
        public enum TuiDaoHuMahjongConfigLib : uint
        {
            uilist = 114000003,                  //面板UI 
            music = 114000004,                   //面板声音        
            scenelist = 114000005,               //场景界面   
            model = 114000006,                   //模型配置 决定场景高低
            action = 114000016,                  //操作提示 碰杠胡等
            room_hhmj = 114000017,
            interesting = 114000019,             //趣味内容
        }

        /// <summary>
        /// 跑得快配置表
        /// </summary>
        public enum DdzBarConfigLib : uint
        {
            uilist = 103000003,                  //面板UI 
            music = 103000004,                   //面板声音        
            scenelist = 103000005,               //场景界面   
            room_ddz = 103000017,
            interesting = 103000019,             //趣味内容
        }

        /// <summary>
        /// 河洪配置表
        /// </summary>
        public enum HhdzBarConfigLib : uint
        {
            uilist = 109000003,                  //面板UI 
            music = 109000004,                   //面板声音        
            scenelist = 109000005,               //场景界面   
            /// <summary>
            /// doubleval has the same value as scenelist, so the two names are one id. Turning that
            /// value back into a name, as ToString does, can yield either name.
            /// </summary>
            doubleval = 109000005,
            room_hhdz = 109000017,
        }

        /// <summary>
        /// 晃晃扎金花配置表
        /// </summary>
        public enum JzdBarConfigLib : uint
        {
            uilist = 105000003,                  //面板UI 
            music = 105000004,                   //面板声音        
            scenelist = 105000005,               //场景界面   
            room_jzd = 105000017,
            interesting = 105000019,             //趣味内容
        }

        /// <summary>
        /// 炸金花四人场
        /// </summary>
        public enum FourJzdConfigLib : uint
        {
            uilist = 113000003,                  //面板UI 
            music = 113000004,                   //面板声音        
            scenelist = 113000005,               //场景界面   
            room_jzd = 113000017,
            interesting = 113000019,             //趣味内容
        }

        /// <summary>
        /// 炸金花五人场
        /// </summary>
        public enum JzdFiveBarConfigLib : uint
        {
            uilist = 110000003,                  //面板UI 
            music = 110000004,                   //面板声音        
            scenelist = 110000005,               //场景界面   
            room_jzd = 110000017,
            interesting = 110000019,             //趣味内容
        }

        /// <summary>
        /// 梦村混合麻将
        /// </summary>
        public enum MengCunMahjongConfigLib : uint
        {
            uilist = 112000003,                  //面板UI 
            music = 112000004,                   //面板声音        
            scenelist = 112000005,               //场景界面   
            model = 112000006,                   //模型配置 决定场景高低
            action = 112000016,                  //操作提示 碰杠胡等
            room_hhmj = 112000017,
            interesting = 112000019,             //趣味内容
        }

        /// <summary>
        /// 岩山麻将
        /// </summary>
        public enum YanShanMahjongConfigLib : uint
        {
            uilist = 111000003,                  //面板UI 
            music = 111000004,                   //面板声音        
            scenelist = 111000005,               //场景界面   
            model = 111000006,                   //模型配置 决定场景高低
            action = 111000016,                  //操作提示 碰杠胡等
            room_hhmj = 111000017,
            interesting = 111000019,             //趣味内容
        }

        /// <summary>
        /// 岩山王三
        /// </summary>
        public enum YsWangSanConfigLib : uint
        {
            uilist = 115000003,                  //面板UI 
            music = 115000004,                   //面板声音        
            scenelist = 115000005,               //场景界面   
            model = 115000006,                   //模型配置 决定场景高低
            action = 115000016,                  //操作提示 碰杠胡等
            room_hhmj = 115000017,
            interesting = 115000019,             //趣味内容
        }

        /// <summary>
        /// 衡西麻将
        /// </summary>
        public enum HxMajongConfiglib : uint
        {
            uilist = 116000003,                  //面板UI 
            music = 116000004,                   //面板声音        
            scenelist = 116000005,               //场景界面   
            model = 116000006,                   //模型配置 决定场景高低
            action = 116000016,                  //操作提示 碰杠胡等
            room_hhmj = 116000017,
            interesting = 116000019,             //趣味内容
        }

        /// <summary>
        /// 宁德耙/寿宁麻将
        /// </summary>
        public enum NdgMajongConfiglib : uint
        {           
            uilist = 117000003,                  //面板UI 
            music = 117000004,                   //面板声音        
            scenelist = 117000005,               //场景界面   
            model = 117000006,                   //模型配置 决定场景高低
            action = 117000016,                  //操作提示 碰杠胡等
            room_hhmj = 117000017,
            interesting = 117000019,             //趣味内容
        }
        /// <summary>
        /// Created on first access through instance and shared after that. The private constructor
        /// leaves it as the only way to get an object.
        /// </summary>
        private static RALREVANConfigManager _instance = null;


        /// <summary>
        /// Filled only by LoadFinish, with one entry per library that was found in the asset map.
        /// Read by Get and ParseText, which throw for a library that was not loaded.
        /// </summary>
        private Dictionary<RALREVANConfigManager.ConfigLib, string> _configValue;
        /// <summary>
        /// Holds one downloader per library while its download runs. It is cleared once every file
        /// has been read, so LoadFinish can also tell whether a load is still pending.
        /// </summary>
        private Dictionary<RALREVANConfigManager.ConfigLib, RALREVANDownloaderT<TextAsset>> _configLoader;
        private Action _allFinish;
        /// <summary>
        /// Shared by Parse and ParseCur. Each parse assigns a new list, so a list returned earlier
        /// is not changed by later calls.
        /// </summary>
        private List<string> _content;//用于保存解析
        private static bool _bIsZip = false;

        private RALREVANConfigManager()
        {
        }

        /// <summary>
        /// Each call replaces the value and loader dictionaries, so values from an earlier Load are
        /// dropped. allFinish is stored rather than called here, because it can only run from
        /// LoadFinish after every download has completed.
        /// </summary>
        public void Load(Dictionary<uint, RALREVANAssetsManager.Asset> assets, Action allFinish)
        {
            _configValue = new Dictionary<ConfigLib, string>();
            _configLoader = new Dictionary<RALREVANConfigManager.ConfigLib, RALREVANDownloaderT<TextAsset>>();

            _allFinish = allFinish;


            // A null map, or a map with fewer than two entries, starts no download. In that case
            // nothing calls LoadFinish and allFinish is never invoked.
            if (assets != null && assets.Count > 1)
            {
                // Only ids that ConfigLib names are fetched. Other keys in the asset map are
                // ignored by this loader.
                foreach (ConfigLib lib in Enum.GetValues(typeof(ConfigLib)))
                {
                    if (assets.ContainsKey((uint)lib))
                    {
                        RALREVANAssetsManager.Asset asset = assets[(uint)lib];
                        // Pipe P5 carries the download. The id as a string names it, and the
                        // asset's url and version pick what is cached. LoadFinish is passed as the
                        // completion callback, so it runs once for each download.
                        var configLoader = RALREVANDownloadManager.instance.DownLoadAndCache<TextAsset>(RALREVANDownloadManager.Pipe.P5,
                                ((uint)lib).ToString(), asset.url, asset.version, LoadFinish, false);
                        _configLoader.Add(lib, configLoader);
                    }

                }
            }
        }

        /// <summary>
        /// The name argument is not used. Every completion runs the same check, and only the call
        /// that finds all loaders done reads the files.
        /// </summary>
        private void LoadFinish(string name)
        {
            // Configs that share a bundle share its one download and its one callback; configs of
            // several bundles are read when the last of their downloads is done.
            foreach (var loader in _configLoader.Values)
            {
                // Returning here while any loader is unfinished makes the earlier callbacks do
                // nothing. Only the last one continues.
                if (!loader.IsDone()) return;
            }

            foreach (ConfigLib lib in Enum.GetValues(typeof(ConfigLib)))
            {
                if (_configLoader.ContainsKey(lib))
                {
                    // The asset is looked up by the member name, such as "text" or "uilist", and
                    // not by its numeric id. The text is copied into a string on the next lines,
                    // which is why the bundles can be unloaded afterwards.
                    TextAsset configFile = _configLoader[lib].assetBundle.LoadAsset(lib.ToString()) as TextAsset;

                    //读取配置文件 字符串数据
                    string value = configFile.text;
                    _configValue.Add(lib, value);
                }
            }
         

            // Unloading assumes ConfigLib.text was among the loaded libraries; otherwise the
            // indexer throws before the callback. Unload(true) also releases loaded assets, but
            // the strings already copied into _configValue survive.
            _configLoader[ConfigLib.text].Unload(true);
            _configLoader.Clear();

            // Runs only after _configLoader is emptied, so code in the callback sees a finished
            // load.
            if (_allFinish != null) _allFinish();
        }

        public static RALREVANConfigManager instance
        {
            get
            {
                if (_instance == null)
                    _instance = new RALREVANConfigManager();
                return _instance;
            }
        }

        /// <summary>
        /// Returns the whole file text. This throws KeyNotFoundException if the library was not
        /// loaded, or NullReferenceException if Load was never called.
        /// </summary>
        public string Get(ConfigLib config)
        {
            return _configValue[config];
        }

        /// <summary>
        /// Routes on the static _bIsZip flag and returns whatever _content holds after that step.
        /// </summary>
        public List<string> Parse(ConfigLib config)
        {
            if (_bIsZip)
                ParseZip(config);
            else
                ParseText(config);

            return _content;
        }

        #region PRIVATE

        private void ParseText(ConfigLib config)
        {
            // The text is split on '\n' and empty lines are dropped, so CRLF lines keep a trailing
            // '\r'. For example, "head\nrow1\n\nrow2" becomes head, row1, row2.
            _content = new List<string>(_configValue[config].Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            // Remove deletes the first item equal to _content[0], which is that same first item.
            // It drops the header line, so the example above yields row1, row2.
            _content.Remove(_content[0]);
        }

        private bool ParseZip(ConfigLib config)
        {
            return true;
        }

        #endregion

        #region Current
        /// <summary>
        /// Keyed by the raw numeric id rather than ConfigLib, so any id in the asset map can be
        /// loaded.
        /// </summary>
        private Dictionary<uint, string> _curConfigValue;
        private Dictionary<uint, RALREVANDownloaderT<TextAsset>> _curConfigLoader;
        private List<string> _curConfigNameList = null;        
        private Action _curAllFinish;



        //表单版本
        public void LoadCurConfig(Dictionary<uint, RALREVANAssetsManager.Asset> assets, Action allFinish)
        {
            // Each call starts fresh and drops values from an earlier current-config load.
            _curConfigValue = new Dictionary<uint, string>();
            _curConfigLoader = new Dictionary<uint, RALREVANDownloaderT<TextAsset>>();
            _curConfigNameList = new List<string>();
            _curAllFinish = allFinish;

            // A null map returns without calling allFinish.
            if (assets == null)
            {
                return;
            }

            if (assets.Count > 0)
            {
                foreach (var configAsset in assets)
                {
                    RALREVANAssetsManager.Asset asset = configAsset.Value;
                    // Like Load, but every key in the map is fetched and the key's decimal string
                    // names the download.
                    var configLoader = RALREVANDownloadManager.instance.DownLoadAndCache<TextAsset>(RALREVANDownloadManager.Pipe.P5,
                            configAsset.Key.ToString(), asset.url, asset.version, LoadCurFinish, false);
                    _curConfigLoader.Add(configAsset.Key, configLoader);
                }
            }
            else
            {
                // An empty map has nothing to wait for, so the callback fires at once. A non-empty
                // map waits for LoadCurFinish instead.
                if (_curAllFinish != null) _curAllFinish();
            }
        }

        /// <summary>
        /// key is the name of the download that just finished. Only the call that sees every loader
        /// done reads the files.
        /// </summary>
        private void LoadCurFinish(String key)
        {
            uint configkey = 0;
            // A key that does not parse leaves configkey at 0.
            uint.TryParse(key, out configkey);

            try
            {
                    // As in LoadFinish: each config is read from its own bundle once all are done.
                    foreach (var curLoader in _curConfigLoader.Values)
                    {
                        if (!curLoader.IsDone()) return;
                    }

                    foreach (var  curconfgLoader in _curConfigLoader.Keys)
                    {
                        // Each file is read by its id as a string. Key 100000017, for example,
                        // loads the asset "100000017".
                        TextAsset configFile = _curConfigLoader[curconfgLoader].assetBundle.LoadAsset(curconfgLoader.ToString()) as TextAsset;

                        //读取配置文件 字符串数据
                        string value = configFile.text;
                        _curConfigValue.Add(curconfgLoader, value);
                    }


                    // Unloads the bundle of the download whose completion got here. A configkey
                    // that is not in the dictionary throws, which lands in the catch below.
                    _curConfigLoader[configkey].Unload(true);
                    _curConfigLoader.Clear();
                if (_curAllFinish != null) _curAllFinish();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                // Loaders are already cleared only when the exception came after the Clear call,
                // meaning from the callback itself. Returning in that case keeps the callback from
                // running a second time.
                if (_curConfigLoader.Count == 0) return;
                _curConfigLoader.Clear();
                // Any other failure still clears the loaders and fires the callback, so the caller
                // is not left waiting. Configs read before the failure stay in _curConfigValue.
                if (_curAllFinish != null) _curAllFinish();
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an id that was not loaded.
        /// </summary>
        public string GetCur(uint key)
        {
            return _curConfigValue[key];
        }

        /// <summary>
        /// Same line split and header removal as ParseText, but it reads the current-config values
        /// by numeric id.
        /// </summary>
        public List<string> ParseCur(uint key)
        {
            _content = new List<string>(_curConfigValue[key].Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            _content.Remove(_content[0]);

            return _content;
        }

        #endregion
    }
}
