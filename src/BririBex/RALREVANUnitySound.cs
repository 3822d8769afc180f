/*
 * Plays sound effects and background music through Unity AudioSources, with one shared effect
 * volume and one background volume kept in static fields. Effects go through a growing pool of
 * AudioSources, kept as children of the scene object named GameWorld and keyed 0, 1, 2 in creation
 * order. A free source is reused, and a new one is added only when all are busy. Background music
 * uses the AudioSource on GameWorld itself, so new pool entries need that object and background
 * calls also need its AudioSource. Stop and pause by clip act on the first pool source holding
 * that clip.
 */
using System;
using System.Collections.Generic;


using ElteNo.CBase;
using UnityEngine;

namespace BririBex
{
     public class RALREVANUnitySound
    {

        /// <summary>
        /// Effect volume, applied when a pool source starts a clip; SetSoundVal(float) sets it
        /// without clamping.
        /// </summary>
        private static float efvolume = 1f;
        /// <summary>
        /// Background volume, pushed to the GameWorld source by SetBKSoundVal and AudioPlayBkSound.
        /// </summary>
        private static float bkvolume = 1f;
        private static RALREVANUnitySound _instance;

        #region 音量处理

        private static bool _isVibrate = true;
        public static bool isVibrate
        {
            set { _isVibrate = value; }
            get { return _isVibrate; }
        }

        public static RALREVANUnitySound instance
        {
            get { if (_instance == null) _instance = new RALREVANUnitySound(); return _instance; }
        }

        #endregion

        #region 加载音效

        public AudioClip audio;

        //处理可能的多次播放，将再次取AudioSource资源播放
        public static Dictionary<int, AudioSource> _audiolist = new Dictionary<int, AudioSource>();
        public static void AudioPlaySound(AudioClip ac, bool isloop)
        {
            int index = 0;
            // The first source not playing, lowest key first, takes the clip; a paused source also
            // reports not playing and is taken over.
            for (int i = 0; i < _audiolist.Count; i++)
            {
                if (!_audiolist[i].isPlaying)
                {
                    _audiolist[i].volume = efvolume;
                    _audiolist[i].clip = ac;
                    _audiolist[i].loop = isloop;
                    _audiolist[i].Play();
                    index = i;
                    return;
                }
            }

            if (index == 0)
            {
                GameObject go = new GameObject();
                go.transform.parent = GameObject.Find("GameWorld").transform;
                go.transform.name = _audiolist.Count + "AudioSource";
                go.AddComponent<AudioSource>();
                go.GetComponent<AudioSource>().volume = efvolume;
                go.GetComponent<AudioSource>().clip = ac;
                go.GetComponent<AudioSource>().loop = isloop;
                go.GetComponent<AudioSource>().Play();
                // The key equals the old Count, which keeps the keys contiguous. The volume comes
                // from the shared effect volume at play time, so later SetSoundVal(float)
                // calls do not change sounds already playing.
                _audiolist.Add(_audiolist.Count, go.GetComponent<AudioSource>());
            }
        }




        #region 播放背景音

        public static void AudioPlayBkSound(AudioClip ac, bool isloop = true)
        {
            GameObject.Find("GameWorld").GetComponent<AudioSource>().volume = bkvolume;
            GameObject.Find("GameWorld").GetComponent<AudioSource>().loop = isloop;
            GameObject.Find("GameWorld").GetComponent<AudioSource>().clip = ac;
            if (!GameObject.Find("GameWorld").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("GameWorld").GetComponent<AudioSource>().Play();
            }
        }

        public static void AudioStopBkSound()
        {
            if (GameObject.Find("GameWorld").GetComponent<AudioSource>().clip != null)
            {
                GameObject.Find("GameWorld").GetComponent<AudioSource>().Stop();
            }
        }

        public static AudioSource GetBKAudioSource()
        {
            AudioSource audios;
            audios = GameObject.Find("GameWorld").GetComponent<AudioSource>();
            return audios;
        }

        public static bool BkSoundIsPlay()
        {
            return GetBKAudioSource().isPlaying;
        }

        public static bool BkSoundIsPlayByid(string id)
        {
            AudioSource source = GetBKAudioSource();
            // Matches by clip name, so a clip with that name that is paused or stopped gives
            // false.
            if (source != null && source.clip != null && source.clip.name == id && source.isPlaying)
            {
                return true;
            }
            return false;
        }

        public static void AudioPauseBkSound()
        {
            if (GameObject.Find("GameWorld").GetComponent<AudioSource>().clip != null)
            {
                GameObject.Find("GameWorld").GetComponent<AudioSource>().Pause();
            }
        }

        public static void AudioPlayStop(AudioClip ac)
        {
            if (GetAudioSource(ac) != null)
            {
                GetAudioSource(ac).Stop();
                // Clearing the clip stops GetAudioSource from matching this source again and
                // leaves it free for AudioPlaySound to reuse.
                GetAudioSource(ac).clip = null;
            }
        }

        public static void AudioPlayPause(AudioClip ac)
        {
            if (GetAudioSource(ac) != null)
            {
                if (GetAudioSource(ac).isPlaying)
                {
                    GetAudioSource(ac).Pause();
                }
            }
        }

        bool GetCurrAudioSource(AudioSource audios)
        {
                return audios.isPlaying;
        }


        #endregion
        
        #region 加载页面声音
        static AudioClip GetLoadPageSound()
        {
            AudioClip loadaudio = new AudioClip();
            loadaudio = (AudioClip)Resources.Load("load/open_door");
            return loadaudio;
        }

        public static void AudioPlaytLoadPageSound(bool isloop = false)
        {

        }

        #endregion
        #endregion

        #region 设置音量



        #region 设置声音大小
        /// <summary>
        /// 设置声音大小
        /// </summary>
        public static void SetSoundVal(float val)
        {
            efvolume = val;
        }
        public static void SetBKSoundVal(float val)
        {
            bkvolume = val;
            // Unlike the effect volume, the new background volume applies at once to the GameWorld
            // source.
            GameObject.Find("GameWorld").GetComponent<AudioSource>().volume = bkvolume;
        }
        #endregion

        #region 设置震动

        /// <summary>
        /// 设置震动
        /// </summary>
        public static void Vibrate()
        {
            if (_isVibrate)
            {
            }
        }
        #endregion

        #endregion

        #region 获取音量大小
        /// <summary>
        /// 获取声音
        /// </summary>
        public float EfVolume
        {
            // Instance properties that read the static fields, so every instance reports the same
            // values.
            get{
                return efvolume;
            }
        }

        /// <summary>
        /// 获取背景音
        /// </summary>
        public float BkVolume
        {
            get
            {
                return bkvolume;
            }
        }
        /// <summary>
        /// 设置单个声音
        /// </summary>
        public static void SetSoundVal(int index, float val)
        {
            // Clamped to 0..1 here, unlike the shared setters. The index must be an existing pool
            // key, or the dictionary lookup throws KeyNotFoundException. The change lasts only
            // until AudioPlaySound reuses the source and resets its volume.
            _audiolist[index].volume = Mathf.Clamp01(val);

        }

        /// <summary>
        /// Returns the first pool source whose current clip is ac, in dictionary enumeration order,
        /// or null; a null ac matches any source whose clip was cleared.
        /// </summary>
        public static AudioSource GetAudioSource(AudioClip ac)
        {
            foreach (KeyValuePair<int, AudioSource> kv in _audiolist)
            {
                if (kv.Value.clip == ac)
                {
                    return kv.Value;
                }
            }
            return null;
        }
        #endregion




    }

}
