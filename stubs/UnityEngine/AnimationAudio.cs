// Stands in for the Unity engine: Animation, Animator and AudioSource, headless. A clip plays for its length on the frame
// clock (a blank clip, standing in for art that is not shipped, is over at once); nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public int length { get { return keys.Length; } }
        public Keyframe this[int index] { get { return keys[index]; } }

        // cubic Hermite between the keys, as the engine evaluates a curve
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            Keyframe last = keys[keys.Length - 1];
            if (time >= last.time) return last.value;
            for (int i = 0; i + 1 < keys.Length; i++)
            {
                Keyframe a = keys[i], b = keys[i + 1];
                if (time > b.time) continue;
                float dt = b.time - a.time, t = dt > 0 ? (time - a.time) / dt : 0;
                float t2 = t * t, t3 = t2 * t;
                return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * a.outTangent * dt + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * b.inTangent * dt;
            }
            return last.value;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tangent = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        }
    }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public string stringParameter { get; set; }
        public int intParameter { get; set; }
        public float floatParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> clipEvents = new List<AnimationEvent>();
        public float length { get; set; }
        public float frameRate { get; set; } = 60;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
        public AnimationEvent[] events { get { return clipEvents.ToArray(); } set { clipEvents.Clear(); clipEvents.AddRange(value); } }
        public void AddEvent(AnimationEvent evt) { clipEvents.Add(evt); }
    }

    public sealed class AnimationState
    {
        internal float started;
        internal bool playing;
        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }
        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public float speed { get; set; } = 1;
        public float weight { get; set; } = 1;
        public bool enabled { get { return playing; } set { playing = value; } }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0; } }
        public float time { get { return playing ? (Time.time - started) * speed : 0; } set { started = Time.time - (speed != 0 ? value / speed : 0); } }
        public float normalizedTime { get { return length > 0 ? time / length : 1; } set { time = value * length; } }

        internal bool Running
        {
            get
            {
                if (!playing) return false;
                WrapMode mode = wrapMode != WrapMode.Default ? wrapMode : clip != null ? clip.wrapMode : WrapMode.Default;
                if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) return true;
                if (speed >= 0 ? time >= length : time <= 0) playing = false;
                return playing;
            }
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        AnimationClip defaultClip;

        public AnimationClip clip { get { return defaultClip; } set { defaultClip = value; if (value != null && State(value.name) == null) AddState(value, value.name); } }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying { get { return states.Exists(s => s.Running); } }
        public bool IsPlaying(string name) { AnimationState s = State(name); return s != null && s.Running; }
        public int GetClipCount() { return states.Count; }
        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

        // the state of a clip that the (missing) art would have held is made blank on demand
        public AnimationState this[string name] { get { return State(name) ?? AddState(AnimationClipBlank(name), name); } }

        AnimationState State(string name) { return states.Find(s => s.name == name); }
        static AnimationClip AnimationClipBlank(string name) { return new AnimationClip { name = name }; }

        public void AddClip(AnimationClip clip, string newName) { AddState(clip, newName); }
        AnimationState AddState(AnimationClip clip, string name)
        {
            AnimationState s = State(name);
            if (s != null) states.Remove(s);
            s = new AnimationState(clip, name);
            states.Add(s);
            return s;
        }
        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }
        public AnimationClip GetClip(string name) { AnimationState s = State(name); return s != null ? s.clip : null; }

        public bool Play() { return defaultClip != null ? Play(defaultClip.name) : states.Count > 0 && Play(states[0].name); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            if (!gameObject.activeInHierarchy) return false;
            AnimationState target = this[animation];
            foreach (AnimationState s in states) if (s != target) s.playing = false;
            if (target.wrapMode == WrapMode.Default) target.wrapMode = wrapMode;
            target.playing = true;
            target.started = Time.time;
            return true;
        }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public AnimationState PlayQueued(string animation) { Play(animation); return this[animation]; }
        public void Stop() { foreach (AnimationState s in states) s.playing = false; }
        public void Stop(string name) { AnimationState s = State(name); if (s != null) s.playing = false; }
        public void Rewind() { foreach (AnimationState s in states) s.started = Time.time; }
        public void Rewind(string name) { AnimationState s = State(name); if (s != null) s.started = Time.time; }
        public void Sample() { }

        internal override void Enabled() { if (playAutomatically && defaultClip != null) Play(); }
    }

    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        internal int hash;
        internal float normalized;
        public float normalizedTime { get { return normalized; } }
        public float length { get { return 0; } }
        public bool IsName(string name) { return Animator.StringToHash(name) == hash; }
    }

    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    // plays named states; with no controller art each state is over as soon as it starts
    public class Animator : Behaviour
    {
        public AnimatorUpdateMode updateMode { get; set; }
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        int state;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1;
        public static int StringToHash(string name) { return name == null ? 0 : name.GetHashCode(); }
        public void Play(string stateName) { state = StringToHash(stateName); }
        public void Play(string stateName, int layer) { Play(stateName); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { hash = state, normalized = 1 }; }
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    // keeps the clip and whether it is playing, for the clip's length on the frame clock
    public sealed class AudioSource : Behaviour
    {
        float started;
        bool playing, paused;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get { return playing ? Time.time - started : 0; } set { started = Time.time - value; } }
        public bool isPlaying { get { return playing && !paused && (loop || clip != null && time < clip.length); } }
        public void Play() { if (clip == null) return; playing = true; paused = false; started = Time.time; }
        public void Play(ulong delay) { Play(); }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        internal override void Enabled() { if (playOnAwake && !playing) Play(); }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
        public static bool pause { get; set; }
    }

    // no recording device here: there is none to list
    public static class Microphone
    {
        public static string[] devices { get { return new string[0]; } }
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) { return null; }
        public static void End(string deviceName) { }
        public static bool IsRecording(string deviceName) { return false; }
        public static int GetPosition(string deviceName) { return 0; }
        public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq) { minFreq = 0; maxFreq = 0; }
    }
}
