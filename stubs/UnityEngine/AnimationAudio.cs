// Stands in for the Unity engine: Animation, Animator, AudioSource and Microphone, headless. A clip plays for its length
// on the frame clock (a blank clip, standing in for art that is not shipped, is over at once), its calls at their times;
// nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    public class AnimationCurve
    {
        readonly Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public int length { get { return keys.Length; } }
        public Keyframe this[int index] { get { return keys[index]; } }

        // cubic Hermite between the keys, as the engine evaluates a curve
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 0; i + 1 < keys.Length; i++)
            {
                Keyframe a = keys[i], b = keys[i + 1];
                if (time > b.time) continue;
                float dt = b.time - a.time, t = dt > 0 ? (time - a.time) / dt : 0;
                float t2 = t * t, t3 = t2 * t;
                return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * a.outTangent * dt + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * b.inTangent * dt;
            }
            return keys[keys.Length - 1].value;
        }
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> calls = new List<AnimationEvent>();
        // the objects under the animated one (by path) that the clip keys active or inactive from its start (the art's
        // GameObject m_IsActive curves)
        internal readonly Dictionary<string, bool> actives = new Dictionary<string, bool>();
        public float length { get; set; }
        public AnimationEvent[] events { get { return calls.ToArray(); } set { calls.Clear(); if (value != null) calls.AddRange(value); } }
        public void AddEvent(AnimationEvent evt) { calls.Add(evt); }
    }

    // a clip's call of a method of its object's scripts
    public sealed class AnimationEvent
    {
        public string functionName;
        public int intParameter;
        public float time;
    }

    public sealed class AnimationState
    {
        internal readonly string name;
        internal float started, from;
        internal bool playing;
        internal int plays;
        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }
        public AnimationClip clip { get; private set; }
        public float speed { get; set; } = 1;
        public bool enabled { get { return playing; } set { playing = value; } }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0; } }
        // a time set while stopped is where the next play starts (0 once a play has begun)
        public float time { get { return playing ? (Time.time - started) * speed : from; } set { if (playing) started = Time.time - (speed != 0 ? value / speed : 0); else from = value; } }
        public float normalizedTime { get { return length > 0 ? time / length : 1; } set { time = value * length; } }

        // a looping state plays until stopped; another ends after its length
        internal bool Running
        {
            get
            {
                if (!playing || wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever) return playing;
                if (speed >= 0 ? time >= length : time <= 0) playing = false;
                return playing;
            }
        }
    }

    public sealed class Animation : Behaviour
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        AnimationClip defaultClip;
        // the other clips that the (missing) art holds, by name (a layout gives them)
        AnimationClip[] clips = new AnimationClip[0];

        public AnimationClip clip { get { return defaultClip; } set { defaultClip = value; if (value != null && State(value.name) == null) AddState(value, value.name); } }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying { get { return states.Exists(s => s.Running); } }
        public bool IsPlaying(string name) { AnimationState s = State(name); return s != null && s.Running; }

        // the state of a clip that the (missing) art would have held is made blank on demand
        public AnimationState this[string name] { get { return State(name) ?? AddState(Clip(name) ?? new AnimationClip { name = name }, name); } }
        public AnimationClip GetClip(string name) { AnimationState s = State(name); return s != null ? s.clip : Clip(name); }

        AnimationClip Clip(string name)
        {
            return defaultClip != null && defaultClip.name == name ? defaultClip : Array.Find(clips, c => c != null && c.name == name);
        }

        AnimationState State(string name) { return states.Find(s => s.name == name); }
        AnimationState AddState(AnimationClip clip, string name)
        {
            AnimationState s = new AnimationState(clip, name);
            states.Add(s);
            return s;
        }

        public bool Play() { return defaultClip != null ? Play(defaultClip.name) : states.Count > 0 && Play(states[0].name); }
        public bool Play(string animation)
        {
            if (!gameObject.activeInHierarchy) return false;
            AnimationState target = this[animation];
            foreach (AnimationState s in states) if (s != target) s.playing = false;
            if (target.wrapMode == WrapMode.Default) target.wrapMode = wrapMode;
            float from = target.from;
            target.started = Time.time - (target.speed != 0 ? from / target.speed : 0);
            target.from = 0;
            target.playing = true;
            if (target.clip == null) return true;
            foreach (KeyValuePair<string, bool> a in target.clip.actives) transform.Find(a.Key).gameObject.SetActive(a.Value);
            // its events (the missing art's calls) from where it starts come at the end of the frame that reaches their time
            // (a blank clip's at once), unless it is stopped or played again first (a clip played again restarts)
            int play = ++target.plays;
            List<AnimationEvent> due = new List<AnimationEvent>(Array.FindAll(target.clip.events, e => e.time >= from));
            Action next = null;
            next = () =>
            {
                float at = (Time.time - target.started) * target.speed;
                if (!gameObject.activeInHierarchy || play != target.plays || !target.playing && at < target.length) return;
                foreach (AnimationEvent e in due.FindAll(c => c.time <= at))
                {
                    due.Remove(e);
                    gameObject.SendMessage(e.functionName, e.intParameter, SendMessageOptions.DontRequireReceiver);
                }
                if (due.Count > 0) PlayerLoop.AtEndOfFrame(next);
            };
            if (due.Count > 0) PlayerLoop.AtEndOfFrame(next);
            return true;
        }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void Stop() { foreach (AnimationState s in states) s.playing = false; }
        public void Stop(string name) { AnimationState s = State(name); if (s != null) s.playing = false; }
        public void Sample() { }

        internal override void Enabled() { if (playAutomatically && defaultClip != null) Play(); }
    }

    public struct AnimatorStateInfo
    {
        readonly float seconds;
        internal AnimatorStateInfo(float seconds) { this.seconds = seconds; }
        public float length { get { return seconds; } }
    }

    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    // with no controller art a state's calls come as soon as it starts; it lasts as long as its clip (a layout gives it)
    public class Animator : Behaviour
    {
        // the first state's clip (art, set by a layout): as it is blank, its events come at the end of the frame it starts
        AnimationClip clip;
        internal override void Enabled()
        {
            if (clip != null)
                PlayerLoop.AtEndOfFrame(() =>
                {
                    if (!isActiveAndEnabled) return;
                    foreach (AnimationEvent e in clip.events)
                        gameObject.SendMessage(e.functionName, e.intParameter, SendMessageOptions.DontRequireReceiver);
                });
        }
        public AnimatorUpdateMode updateMode { get; set; }
        public void Play(int stateNameHash) { }
        public float speed { get; set; } = 1;
        // the first state's is the current one
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(clip != null ? clip.length : 0); }
    }

    // keeps the clip and whether it is playing, for the clip's length on the frame clock
    public sealed class AudioSource : Behaviour
    {
        float started;
        bool playing, paused;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool isPlaying { get { return playing && !paused && (loop || clip != null && Time.time - started < clip.length); } }
        public void Play() { if (clip == null) return; playing = true; paused = false; started = Time.time; }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { paused = true; }
    }

    // one recording device: Start gives a clip of silence that fills, on the frame clock, from Start till End
    public static class Microphone
    {
        static AudioClip recording;
        static float started;
        public static string[] devices { get { return new[] { "Microphone" }; } }
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            started = Time.time;
            return recording = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false, false);
        }
        public static void End(string deviceName) { recording = null; }
        public static bool IsRecording(string deviceName) { return recording != null; }
        public static int GetPosition(string deviceName)
        {
            return recording == null ? 0 : Math.Min(recording.samples, (int)((Time.time - started) * recording.frequency));
        }
        public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq) { minFreq = 0; maxFreq = 0; }
    }
}
