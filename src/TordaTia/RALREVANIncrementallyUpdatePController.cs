/*
 * PureMVC proxy, registered under NAME, that holds the state of an app update: the downloaded
 * file, the target version, the expected MD5 values, retry limits read from server config, and
 * progress flags. It also emits Countly events for each update step and stores failure counters in
 * PlayerPrefs. Md5ConfigId must be set before InitUpdateFile, which indexes SvrConfig with it.
 * InitUpdateApk sets only the file and version and leaves the MD5 values, limits and flags as they
 * were.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;
using TordaTia;

using BririBex;

namespace TordaTia {
  public class RALREVANIncrementallyUpdatePController : Proxy {
    public static string NAME = "IncrementallyUpdateProxy";

    private RALREVANDownloadFile _updateFile;

    public RALREVANDownloadFile updateFile {
      get {
        return _updateFile;
      }
    }

    private int _updateVersion;

    public int updateVersion {
      get {
        return _updateVersion;
      }
    }

    private int _downloadFailedTime;

    public int maxDownloadFailedTime {
      get {
        return _downloadFailedTime;
      }
    }

    private int _mergeFailedTime;

    public int maxMergeFailedTime {
      get {
        return _mergeFailedTime;
      }
    }

    private int _installFailedTime;

    public int maxInstallFailedTime {
      get {
        return _installFailedTime;
      }
    }

    private string _url;

    public bool mergeFinish;

    public bool installing;

    public string curInstallPath;

    public string patchMD5;

    public string apkMD5;

    private uint md5ConfigId;

    public uint Md5ConfigId {
      get { return md5ConfigId; }
      set { md5ConfigId = value; }
    }

    private bool _isInstalMine;

    public bool IsInstalMine {
      get { return _isInstalMine; }
      set { _isInstalMine = value; }
    }

    public RALREVANIncrementallyUpdatePController():base(NAME) {
    }

    public void InitUpdateFile(string url,int version) {
      _updateVersion = version;
      _updateFile = new RALREVANDownloadFile(url,RALREVANEntry.getUpdateFilePath);

      // Resets the merge and install flags for the new update.
      mergeFinish = false;
      installing = false;

      var item = RALREVANAssetsManager.Instance.SvrConfig[Md5ConfigId];
      var md5String = item.name;
      String[] md5 = null;
      if (!string.IsNullOrEmpty(md5String)) {
        // A name like "aaa;bbb" yields "bbb" as patchMD5, while a name with no ';' such as "ccc"
        // is used whole.
        md5 = item.name.Split(';');
      }

      if (md5.Length > 1) {
        patchMD5 = md5[1];
      }
      else {
        patchMD5 = md5[0];
      }

      // The APK MD5 is stored in the url field of the same config entry.
      apkMD5 = RALREVANAssetsManager.Instance.SvrConfig[Md5ConfigId].url;

      // Entry 100100032 packs three limits: name is the download limit and url the merge limit,
      // each defaulting to 3 when not an integer. Version is the install limit, which defaults to
      // 3 when it is zero or below.
      if (!int.TryParse(RALREVANAssetsManager.Instance.SvrConfig[100100032].name, out _downloadFailedTime)) {
        _downloadFailedTime = 3;
      }
      if (!int.TryParse(RALREVANAssetsManager.Instance.SvrConfig[100100032].url,out _mergeFailedTime)) {
        _mergeFailedTime = 3;
      }
      _installFailedTime = RALREVANAssetsManager.Instance.SvrConfig[100100032].version;
      if (_installFailedTime <= 0) {
        _installFailedTime = 3;
      }
    }

    public void InitUpdateApk(string url,int version) {
      _updateVersion = version;
      _updateFile = new RALREVANDownloadFile(url, RALREVANEntry.getUpdateFilePath);
    }

    public float GetUpdateSize() {
      return _updateFile.Remain();
    }

    public void OpenUrl(string url) {
      _url = url;
      var dictable = new Dictionary<string, string>();
      dictable.Add("UDID", RALREVANEntry.DeviceID);
      CountlyManager.Emit("OpenUrl", 1, dictable);
      // Plain assignment replaces any earlier handler, and the browser opens only once Countly
      // signals that its connection processing has finished.
      CountlyManager.Instance.onProcessingConnectionFinish = OnOpenUrlCallback;    
    }

    private void OnOpenUrlCallback() {
      Application.OpenURL(_url);
    }

    public void ProcessIsDownload() {
      var dictable = new Dictionary<string, string>();
      dictable.Add("UIID", RALREVANEntry.DeviceID);
      // An updateVersion of -1 marks an incremental update; any other value is reported as a full
      // download.
      if (updateVersion == -1) {
        CountlyManager.Emit("IcrementallyDownload", 1, dictable);
      }
      else {
        CountlyManager.Emit("FullDownload", 1, dictable);
      }
    }

    public void ProcessIsMerge() {
      var dictable = new Dictionary<string, string>();
      dictable.Add("UIID", RALREVANEntry.DeviceID);
      CountlyManager.Emit("IcrementallyMerge", 1, dictable);
    }

    public void ProcessIsInstall() {
      var dictable = new Dictionary<string, string>();
      dictable.Add("UIID", RALREVANEntry.DeviceID);
      if (updateVersion == -1) {
        CountlyManager.Emit("IcrementallyInstall", 1, dictable);
      }
      else {
        CountlyManager.Emit("FullDownloadInstall", 1, dictable);
      }
    }

    /// <summary>
    /// Passing true for a adds one and false subtracts one, with the result clamped at 0. For
    /// example, time 0 with a false gives -1, which is stored as 0. The value is saved to
    /// PlayerPrefs immediately and returned.
    /// </summary>
    public int SetFailedTime(string key, int time, bool a) {
      int times;
      if (a) {
        times = time + 1;
      }
      else {
        times = time - 1;
      }
      if (times <= 0) {
        times = 0;
      }
      PlayerPrefs.SetInt(key, times);
      PlayerPrefs.Save();
      return times;
    }

    /// <summary>
    /// Stores the count as given, without clamping, and returns it.
    /// </summary>
    public int SetFailedTime(string key,int time) {
      PlayerPrefs.SetInt(key, time);
      PlayerPrefs.Save();
      return time;
    }
  }
}
