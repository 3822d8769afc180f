/*
 * Keeps a registry of model resources parsed from comma-separated config lines, reports which ones
 * need a fresh download, then downloads them one after another while exposing the current
 * download's progress. Init must run before LoadModel, since LoadModel walks the resources that
 * Init stored in _models. Each finished download calls LoadModelFinish, which advances
 * _modelLoadIndex and starts the next entry in _modelLoadList until the list is exhausted and the
 * all-finished callback runs. Models are later fetched by ID from the scene or by type through a
 * coroutine on Main.instance, and a separate name-keyed GameObject table is exposed as Mahjongs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BririBex;

namespace BririBex {
  public class RALREVANModelManager  {
    /// <summary>
    /// Created lazily by the Instance getter on first access.
    /// </summary>
    private static RALREVANModelManager _instance;

    //资源列表
    private Dictionary<int, RALREVANModelResource> _models;

    //下载资源内容文件
    private SSWYIDownloader _curDownloader;

    //一次下载资源的完成回调
    private Action _modelLoadFinish;

    //全部下载的完成回调
    private Action _modelLoadAllFinish;

    //一起下载的资源列表
    private List<RALREVANModelResource> _modelLoadList;

    //目前的下载到资源列表的第几个
    private int _modelLoadIndex;

    private bool _loadMark;

    private Dictionary<string, GameObject> _curModels;

    public RALREVANModelManager() {
      _models = new Dictionary<int, RALREVANModelResource>();
      _modelLoadList = new List<RALREVANModelResource>();
      _curModels = new Dictionary<string, GameObject>();

    }
    public static RALREVANModelManager Instance {
      get {
        // No lock is taken; the first caller creates the shared instance.
        if (_instance == null) {
          _instance = new RALREVANModelManager();
        }
        return _instance;
      }
    }

    /// <summary>
    /// 加载所有的模型资源
    /// </summary>
    public List<RALREVANUpdateAsset> Init() {
      //清理
      _models.Clear();
      _modelLoadList.Clear();
      _curModels.Clear();

      List<RALREVANUpdateAsset> list = new List<RALREVANUpdateAsset>();
      //根据配置出的资源
      //找到当前配置的所有的资源
      var modelPros = RALREVANConfigManager.instance.ParseCur(101000006);

      foreach (var item in modelPros) {
        // Field positions: 0 id, 1 name, 2 url, 3 version, 4 static flag ("1" means static), 5
        // order, 6 unload type. For example, "7,table,m/table,3,1,2,0" gives id 7, version 3,
        // isStatic true, order 2, unloadType 0. A line with fewer than seven fields throws
        // IndexOutOfRangeException, and a non-numeric number field throws FormatException.
        var strs = item.Split(',');
        var id = Convert.ToInt32(strs[0]);
        var version = Convert.ToInt32(strs[3]);
        var name = strs[1];
        var order = Convert.ToInt32(strs[5].Trim());
        var unloadType = Convert.ToInt32(strs[6].Trim());
        var isStatic = strs[4].Equals("1");
        var url = strs[2];

        var modelRes = new RALREVANModelResource(id, name, url, version, isStatic, order);
        // Dictionary.Add throws ArgumentException when an id repeats.
        _models.Add(id, modelRes);

        //检查是否需要加载
        if (RALREVANCachingMng.nUpdateVersion(RALREVANEntry.getpath + url, version)) {
          list.Add(new RALREVANUpdateAsset(0, url, version, name, unloadType));
        }
      }
      return list;
    }
    /// <summary>
    /// 加载所有的模型资源
    /// </summary>
    public List<RALREVANUpdateAsset> Init(List<string> list) {
      //清理
      _models.Clear();
      _modelLoadList.Clear();
      _curModels.Clear();

      List<RALREVANUpdateAsset> updateAssets = new List<RALREVANUpdateAsset>();

      foreach (var item in list) {
        var strs = item.Split(',');
        var id = Convert.ToInt32(strs[0]);
        var version = Convert.ToInt32(strs[3]);
        var name = strs[1];
        var order = Convert.ToInt32(strs[5].Trim());
        var unloadType = Convert.ToInt32(strs[6].Trim());
        var isStatic = strs[4].Equals("1");
        var url = strs[2];

        var modelRes = new RALREVANModelResource(id, name, url, version, isStatic, order);
        _models.Add(id, modelRes);

        //检查是否需要加载
        if (RALREVANCachingMng.nUpdateVersion(RALREVANEntry.getpath + url, version)) {
          updateAssets.Add(new RALREVANUpdateAsset(0, url, version, name, unloadType));
        }
      }
      return updateAssets;
    }

    /// <summary>
    /// 加载模型
    /// </summary>
    public void LoadModel(Action finish, Action allFinish) {
      _modelLoadFinish = finish;
      _modelLoadAllFinish = allFinish;
      _modelLoadList.Clear();

      // Given A cached and not static, B cached and static, and C not cached: A is skipped, B is
      // queued without the per-item callback, and C is queued and raises finish when it loads.
      foreach (var item in _models.Values) {
        //需要添加完成回调的模型
        if (!item.IsCached) {
          item.callback += Prog_FinishCallBack;
        }

        if (!item.IsCached ||item.IsStatic) {
          _modelLoadList.Add(item);
        }

      }

      // Given an empty queue, allFinish runs at once and no download starts.
      _modelLoadIndex = 0;
      if (_modelLoadList.Count > 0) {
        // Each download's completion starts the next one through LoadModelFinish, so only one
        // runs at a time.
        _modelLoadList[_modelLoadIndex].StartDownload(LoadModelFinish, false);
        if (_modelLoadIndex < _modelLoadList.Count) {
          _curDownloader = _modelLoadList[_modelLoadIndex].DownLoader;
        }
      }
      else {
        if (_modelLoadAllFinish != null) {
          _modelLoadAllFinish();
          _curDownloader = null;
        }
      }
    }

    /// <summary>
    /// Fires the per-model finish callback; it is hooked only onto resources that were not cached.
    /// </summary>
    private void Prog_FinishCallBack(GameObject go) {
      if (_modelLoadFinish != null) {
        _modelLoadFinish();
      }
    }

    private void LoadModelFinish(string name) {
      // With two queued items, the first completion moves the index to 1 and starts the second.
      // The second completion moves it to 2, which reaches Count and runs allFinish.
      _modelLoadIndex++;

      if (_modelLoadIndex >= _modelLoadList.Count) {
        if (_modelLoadAllFinish != null) {
          _modelLoadAllFinish();
          _curDownloader = null;
        }
      }
      else {
        _modelLoadList[_modelLoadIndex].StartDownload(LoadModelFinish, false);

        //下载当前的
        if (_modelLoadIndex < _modelLoadList.Count) {
          _curDownloader = _modelLoadList[_modelLoadIndex].DownLoader;
        }
      }
    }



    /// <summary>
    /// Progress of the download currently running, or 0 when none is tracked.
    /// </summary>
    public float Float {
      get {
        if (_curDownloader == null) {
          return 0;
        }
        return _curDownloader.ProgressFloat();
      }
    }

    public void GetModelByID(int id, Action<GameObject> callBack) {
      List<RALREVANModelResource> listRes = new List<RALREVANModelResource>();
      foreach (var item in _models.Values) {
        if (item.ID == id) {
          listRes.Add(item);
        }
      }

      // The first matching resource's name is used to find a live scene object through
      // GameObject.Find. The result goes to the callback synchronously.
      var go = GameObject.Find(listRes[0].name);
      Main.instance.ResetShader(go);
      callBack(go);
    }

    /// <summary>
    /// 获取模型，异步
    /// </summary>
    /// <param name="type">模型类型</param>
    public void GetModelByType(RALREVANModelType type, Action<List<GameObject>> callBack) {
      List<RALREVANModelResource> listRes = new List<RALREVANModelResource>();
      foreach (var item in _models.Values) {
        if (item.Type == type) {
          listRes.Add(item);
        }
      }
      // The coroutine runs on Main.instance, so the callback fires on a later frame.
      Main.instance.StartCoroutine(LoadModels(listRes, callBack));
    }

    private IEnumerator LoadModels(List<RALREVANModelResource> listRes, Action<List<GameObject>> callBack) {
      var listModels = new List<GameObject>();
      foreach (var item in listRes) {
        // Each model is awaited in list order; null results are left out of the list.
        yield return item.GetModel(
          delegate(GameObject go) {
            if (go != null) {
              listModels.Add(go);
            }
          }
        );
      }
      // Waits for the end of the frame, so the callback gets the list, possibly empty, only after
      // rendering.
      yield return new WaitForEndOfFrame();
      callBack(listModels);
    }

    /// <summary>
    /// 加载后的回调打个标记
    /// </summary>
    private void LoadMark(string name) {
      _loadMark = true;
    }


    public Dictionary<int, RALREVANModelResource> Models {
      get {
        return _models;
      }
    }

    public Dictionary<string, GameObject> Mahjongs {
      get {
        return _curModels;
      }
      set {
        _curModels = value;
      }
    }


    public GameObject GetMahjong(string key) {
      // Returns null for a missing or empty table or an unknown key, instead of throwing.
      if (Mahjongs != null && Mahjongs.Count != 0) {
        if (Mahjongs.ContainsKey(key)) {
          return Mahjongs[key];
        }
      }

      return null;
    }

    /// <summary>
    /// 释放可销毁的
    /// </summary>
    public void UnLoadModels() {
      // Passes true to Unload for every registered resource, whatever its static flag.
      foreach (var item in _models.Values) {
        item.Unload(true);
      }
    }
  }
}
