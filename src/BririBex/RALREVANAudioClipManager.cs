/*
 * Keeps two sets of downloadable audio clips keyed by uint id: a global set built from the music
 * config by Init and a per-layout set built by InitCur for a given key. Each Init variant returns
 * the assets whose cached version needs updating. StartLoading or StartLoadingCur then starts
 * every clip's download, counts completions and calls the stored callback once the count reaches
 * the number of rows read, so Init must run first. Play, stop and pause look an id up in the
 * global set, then the layout set, and do nothing if neither holds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BririBex
{
	public class RALREVANAudioClipManager
	{
		/// <summary>
		/// Counts finished global downloads; it is compared with _staticCount, the number of rows
		/// Init read.
		/// </summary>
		int _iCurrtindex = 0;
		int _staticCount = 0;
		public Dictionary<uint, RALREVANResAudioClip> _curSoundDict = new Dictionary<uint, RALREVANResAudioClip>();//用于存储当前布局的音效
		int _curSoundIndex = 0;
		int _curSoundCount = 0;
		public Dictionary<uint, RALREVANResAudioClip> _allsoundtag = new Dictionary<uint, RALREVANResAudioClip>();
		static RALREVANAudioClipManager _instance = null;

		public event Action<bool> finish;
		public event Action<bool> curFinish;
		/// <summary>
		/// Created on first access and then reused for every later call.
		/// </summary>
		public static RALREVANAudioClipManager Instance
		{
			get
			{
				if (_instance == null)
					_instance = new RALREVANAudioClipManager();
				return _instance;
			}
		}
		public void StartLoading(Action<bool> callBack)
		{
			finish = callBack;
			_iCurrtindex = 0;
			// The download manager's block flag stays true for the whole loop that starts the
			// downloads and is reset once all have been started.
			RALREVANDownloadManager.instance.block = true;
			foreach (var item in _allsoundtag.Values)
			{
				item.StartDownload(AudioLoadFinish);
			}
			RALREVANDownloadManager.instance.block = false;
		}
		void AudioLoadFinish(string name)
		{
			_iCurrtindex++;
			// Equality makes the callback fire once, on the last completion: with 3 rows it fires
			// on the third. With no rows no download starts, so it never fires.
			if (_iCurrtindex == _staticCount && finish != null)
			{
				finish(true);
			}
		}
		public void UnloadLobby(bool val)
		{
			if (_allsoundtag.Count > 0)
			{
				// Only the first entry in the dictionary's enumeration order is unloaded.
				KeyValuePair<uint, RALREVANResAudioClip> item = _allsoundtag.ElementAt(0);
				item.Value.Unload(val);
			}
		}
		/// <summary>
		/// Values after None follow on by one, so Move, Scale and Rotate here are 251, 252 and 253;
		/// the other enums do the same from their own start.
		/// </summary>
		public enum SystemSound : uint
		{
			None = 250,//系统提醒音效
			Move,//系统提醒音效
			Scale,//T 系统提醒音效
			Rotate,//以上都没操作 系统提醒音效
		}
		public enum SceneSound : uint
		{
			None = 300,//场景音效
			Move,//场景音效
			Scale,//场景音效
			Rotate,//场景音效
		}
		public enum BackgroundSound : uint
		{
			None = 200,//背景音效
			Move,//背景音效
			Scale,//背景音效
			Rotate,//背景音效
		}
		public enum UiClick : uint
		{
			None = 150,
			Move,
			Scale,
			Rotate,
		}
		public enum Funny : uint
		{
			None = 0,
			Move,
			Scale,
			Rotate,
		}
		public List<RALREVANUpdateAsset> Init()
		{
			_allsoundtag.Clear();
			_staticCount = 0;
			List<string> text = RALREVANConfigManager.instance.Parse(RALREVANConfigManager.ConfigLib.music);

			//返回值集合 主体
			List<RALREVANUpdateAsset> resultList = new List<RALREVANUpdateAsset>();
			foreach (string item in text)
			{//100001, OgreEffect1/nify_thatshot.mp3, 100001
				// Fields are tag, path, version and load order; the path is trimmed, the numbers
				// go to Convert.ToInt32, which throws on a non-numeric field.
				string[] ss = item.Split(',');
				int _tag = Convert.ToInt32(ss[0]);
				_staticCount++;
				string path = ss[1].Trim();
				int _version1 = Convert.ToInt32(ss[2]);
				int _loadOrder = Convert.ToInt32(ss[3]);

				RALREVANResAudioClip aa = new RALREVANResAudioClip(_tag, _tag.ToString(), RALREVANEntry.getpath + path, _version1);
				// The key is the tag as uint: a repeated tag makes Add throw, and a negative tag
				// makes the conversion throw.
				_allsoundtag.Add(Convert.ToUInt32(_tag.ToString()), aa);
				if (RALREVANCachingMng.nUpdateVersion(RALREVANEntry.getpath + path, _version1))
				{
					// The list holds at most one asset, the first out-of-date row, even when later
					// rows also need updating.
					if (resultList.Count == 0)//只选最早的一个那个lay
					{
						resultList.Add(new RALREVANUpdateAsset(0, RALREVANEntry.getpath + path, _version1, _tag.ToString(), _loadOrder));
					}

				}
			}

			return resultList;
		}
		public List<RALREVANUpdateAsset> InitCur(uint key)
		{
			_curSoundDict.Clear();
			_curSoundCount = 0;
			List<RALREVANUpdateAsset> resultList = new List<RALREVANUpdateAsset>();//返回值集合 主体
			List<string> rePath = new List<string>();//用于记录重复路径
			List<string> text = RALREVANConfigManager.instance.ParseCur(key);
			foreach (string item in text)
			{//100001, OgreEffect1/nify_thatshot.mp3, 100001
				string[] ss = item.Split(',');
				int _tag = Convert.ToInt32(ss[0]);
				_curSoundCount++;
				string path = ss[1].Trim();
				int _version1 = Convert.ToInt32(ss[2]);
				int _loadOrder = Convert.ToInt32(ss[3]);
				// A fifth field is the dictionary key here, kept apart from the tag, so one tag
				// may appear under several keys.
				uint _key = Convert.ToUInt32(ss[4]);

				RALREVANResAudioClip aa = new RALREVANResAudioClip(_tag, _tag.ToString(), RALREVANEntry.getpath + path, _version1);
				_curSoundDict.Add(_key, aa);
				// rePath makes rows that share a path yield a single update asset, while each row
				// still gets its own clip in _curSoundDict.
				if (RALREVANCachingMng.nUpdateVersion(RALREVANEntry.getpath + path, _version1) && !(rePath.Contains(RALREVANEntry.getpath + path)))//资源更新 并且没有重复的
				{
					resultList.Add(new RALREVANUpdateAsset(0, RALREVANEntry.getpath + path, _version1, _tag.ToString(), _loadOrder));
					rePath.Add(RALREVANEntry.getpath + path);
				}
			}

			return resultList;
		}
		public void StartLoadingCur(Action<bool> callBack)
		{
			curFinish = callBack;
			_curSoundIndex = 0;
			RALREVANDownloadManager.instance.block = true;
			foreach (var item in _curSoundDict.Values)
			{
				item.StartDownload(AudioLoadCurFinish);
			}
			RALREVANDownloadManager.instance.block = false;
		}
		void AudioLoadCurFinish(string name)
		{
			_curSoundIndex++;
			// Same once-only count check as AudioLoadFinish, against the number of rows InitCur
			// read.
			if (_curSoundIndex == _curSoundCount && curFinish != null)
			{
				curFinish(true);
			}
		}
		public void UnloadCur(bool val)
		{
			if (_curSoundDict.Count > 0)
			{
				KeyValuePair<uint, RALREVANResAudioClip> item = _curSoundDict.ElementAt(0);
				item.Value.Unload(val);
			}
		}
		public uint PrePlayBackground
		{
			get { return prePlayBackground; }
		}
		private uint prePlayBackground = 49000001u;
		public void PlaySoundStart(uint id, bool isloop = false)
		{
			RALREVANResAudioClip item = GetReaAudioClip(id);
			if (item != null)
			{
				item.PlaySoundStart(isloop);
			}
		}
		public void PlayBKSoundStart(uint id, bool isloop = true)
		{
			RALREVANResAudioClip item = GetReaAudioClip(id);
			if (item != null)
			{
				item.PlayBKSoundStart(true);
			}
		}
		public void StopSound(uint id)
		{
			RALREVANResAudioClip item = GetReaAudioClip(id);
			if (item != null)
			{
				item.PlaySoundStop();
			}
		}
		public void PauseSound(uint id)
		{
			RALREVANResAudioClip item = GetReaAudioClip(id);
			if (item != null)
			{
				item.PlaySoundPause();
			}

		}
		public void StopBKSound() { RALREVANUnitySound.AudioStopBkSound(); }
		/// <summary>
		/// Background playback, volume and vibration are kept by RALREVANUnitySound; these members
		/// only forward to it.
		/// </summary>
		public AudioSource GetBKAudioSource() { return RALREVANUnitySound.GetBKAudioSource(); }
		public bool BkSoundIsPlay() { return RALREVANUnitySound.BkSoundIsPlay(); }
		public bool BkSoundIsPlay(string id) {
			return RALREVANUnitySound.BkSoundIsPlayByid(id);
		}
		public void AudioPlaytLoadPageSound()
		{//恢复之前暂停的进行中背景音效和风格背景音效
			RALREVANUnitySound.AudioPlaytLoadPageSound(false);
		}
		public void AudioPauseBkSound()
		{//暂停之前播放的进行中背景音效和风格背景音效
			RALREVANUnitySound.AudioPauseBkSound();
		}
		public void SetSoundVal(float speed)
		{
			RALREVANUnitySound.SetSoundVal(speed);
		}
		public void SetBKSoundVal(float speed)
		{
			RALREVANUnitySound.SetBKSoundVal(speed);
		}
		public void SetVibrateVal(bool vibrate)
		{//机器震动
			RALREVANUnitySound.isVibrate = vibrate;
		}
		public void Vibrate()
		{
			RALREVANUnitySound.Vibrate();
		}
		public float GetEfVolume//音乐音量
		{
			get
			{
				return RALREVANUnitySound.instance.EfVolume;
			}
		}
		public float GetBkVolume//背景音量
		{
			get
			{
				return RALREVANUnitySound.instance.BkVolume;
			}
		}
		private AudioClip GetAudioClilip(uint id)
		{
			//从allSoundDict查找，找不到再查当前布局的音效
			if (!_allsoundtag.ContainsKey(id))
			{
				if (_curSoundDict.ContainsKey(id))
					return _curSoundDict[id]._audioClip;
				return null;
			}
			return _allsoundtag[id]._audioClip;
		}
		/// <summary>
		/// An id found in both sets resolves to the global one.
		/// </summary>
		private RALREVANResAudioClip GetReaAudioClip(uint id)
		{
			//从allSoundDict查找，找不到再查当前布局的音效
			if (!_allsoundtag.ContainsKey(id))
			{
				if (_curSoundDict.ContainsKey(id))
					return _curSoundDict[id];
				return null;
			}
			return _allsoundtag[id];
		}
		public float GetAudioTimes(uint id)
		{
			float audioTimes = 0.0f;
			try
			{
				// The cast makes the test use Unity's null check, so a destroyed clip counts as
				// missing; any exception is swallowed and 0 is returned.
				if (GetReaAudioClip(id) != null &&(UnityEngine.Object)GetReaAudioClip(id)._audioClip!=null)
				{
					audioTimes = GetReaAudioClip(id)._audioClip.length;
				}
			}
			catch { }
			return audioTimes;
		}
	}
}
