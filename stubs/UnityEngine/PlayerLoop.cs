// Stands in for the Unity engine: the frame loop (Start, Update, Invoke, coroutines, LateUpdate, end of frame, deferred Destroy),
// coroutines with their yields, and the frame clock. The Player program ticks it with PlayerLoop.Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> running = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Object> destroys = new List<Object>();
        static readonly List<Action> endOfFrame = new List<Action>();

        // seconds of game time a frame lasts
        public static float frameStep = 1 / 30f;

        // set by Application.Quit; the Player stops ticking and calls Quit()
        public static bool quitRequested { get; internal set; }

        public static void Frame()
        {
            Time.Advance(frameStep);
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.started && !mb.destroyed && mb.isActiveAndEnabled) { mb.started = true; Messages.Call(mb, "Start"); }
            // The loop has no FixedUpdate or physics step. Unity calls FixedUpdate on its own
            // timer, as well as Update.
            Each("Update");
            RunInvokes();
            Resume(false);
            Each("LateUpdate");
            // OnGUI runs once per frame with a blank Event in this stub. Unity calls OnGUI several
            // times a frame, for layout, repaint and each input event.
            Event.current = new Event();
            Each("OnGUI");
            Resume(true);
            // Deferred destroys run after LateUpdate, OnGUI and the end-of-frame coroutines, so
            // all of those still see the object in the frame Destroy was called. Unity carries out
            // such destroys after the Update loop but before rendering.
            RunDestroys();
            Action[] later = endOfFrame.ToArray();
            endOfFrame.Clear();
            foreach (Action a in later) a();
        }

        internal static void AtEndOfFrame(Action action) { endOfFrame.Add(action); }

        public static void Frames(int count) { for (int i = 0; i < count && !quitRequested; i++) Frame(); }

        // ticks frames until the game clock has gone on by the given seconds
        public static void Wait(float seconds) { float end = Time.time + seconds; while (Time.time < end && !quitRequested) Frame(); }

        // the application is about to end: OnApplicationQuit to every script
        public static void Quit() { Broadcast("OnApplicationQuit", null); PlayerPrefs.Save(); }
        public static void Focus(bool focus) { Broadcast("OnApplicationFocus", focus); }
        public static void Pause(bool pause) { Broadcast("OnApplicationPause", pause); }

        static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) { if (arg == null) Messages.Call(mb, message); else Messages.Call(mb, message, arg); }
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Messages.Call(mb, message);
        }

        internal static void Register(MonoBehaviour mb) { if (!behaviours.Contains(mb)) behaviours.Add(mb); }
        internal static void Unregister(MonoBehaviour mb) { behaviours.Remove(mb); }

        internal static void DestroyLater(Object obj) { if (!destroys.Contains(obj)) destroys.Add(obj); }

        static void RunDestroys()
        {
            Object[] due = destroys.ToArray();
            destroys.Clear();
            foreach (Object o in due) if (!o.destroyed) o.DestroyNow();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine(owner, routine, methodName);
            running.Add(c);
            c.Step();
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in running.ToArray())
                if (c.owner == (object)owner && which(c)) { c.done = true; running.Remove(c); }
        }

        internal static void Finished(Coroutine c) { running.Remove(c); }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in running.ToArray())
                if (!c.done && c.Ready(endOfFrame)) c.Step();
        }

        class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Exists(i => i.owner == (object)owner && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.at > Time.time || !invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.rate > 0) i.at += Math.Max(i.rate, 1e-4f); else invokes.Remove(i);
                if (!i.owner.gameObject.activeInHierarchy) continue;
                if (!Messages.Call(i.owner, i.method))
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object waiting;
        float until;
        int yieldFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner; this.methodName = methodName;
            stack.Push(routine);
        }

        internal bool Ready(bool endOfFrame)
        {
            if (waiting is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (waiting is WaitForSeconds) return Time.time >= until - 1e-4f;
            if (waiting is Coroutine) return ((Coroutine)waiting).done;
            if (waiting is AsyncOperation) return ((AsyncOperation)waiting).isDone;
            return Time.frameCount > yieldFrame;
        }

        // runs the routine to its next yield
        internal void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); End(); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { End(); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                waiting = y;
                yieldFrame = Time.frameCount;
                if (y is WaitForSeconds) until = Time.time + ((WaitForSeconds)y).seconds;
                return;
            }
        }

        void End() { done = true; PlayerLoop.Finished(this); }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get { return true; } }
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static float scale = 1;
        static double elapsed;
        public static float time { get { return (float)elapsed; } }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return scale; } set { scale = Math.Max(0, value); } }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        internal static void Advance(float step)
        {
            frameCount++;
            // Game time moves by the fixed frameStep times timeScale on every frame, whatever time
            // really passed. Unity's deltaTime is the measured length of the frame, scaled. At the
            // default 1/30 and a timeScale of 1, Time.time is 1 after 30 frames.
            deltaTime = step * scale;
            elapsed += deltaTime;
        }
    }
}
