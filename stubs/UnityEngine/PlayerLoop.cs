// Stand-in for the engine's player loop: each Step is one frame (Start, FixedUpdate, Update, coroutines,
// Invoke timers, LateUpdate, end of frame, pending Destroy). Time advances by a fixed frame time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Coroutines are stacks of enumerators that advance until they yield a wait. Invoke timers and
    /// delayed destroys are lists checked against Time.time, and Step runs all of them between the
    /// per-frame messages in a fixed order.
    /// </summary>
    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Only 0 or 1 here, unlike Unity, which reports partial progress while an operation runs.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal string MethodName;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Waiting;
        internal float WaitUntil;
        internal bool Done;
        internal int StartFrame;
    }

    public static class PlayerLoop
    {
        public const float FrameTime = 1f / 30f;

        private static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();

        private class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Time;
            public float Repeat;
        }

        internal static void Register(MonoBehaviour mb) { if (!s_behaviours.Contains(mb)) s_behaviours.Add(mb); }
        internal static void Unregister(MonoBehaviour mb)
        {
            s_behaviours.Remove(mb);
            StopCoroutines(mb, null);
            CancelInvoke(mb, null);
        }

        private static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "::" + name;
            MethodInfo m;
            if (s_methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition) { m = mi; break; }
                }
                if (m != null) break;
            }
            s_methods[key] = m;
            return m;
        }

        // Calls a message method by name, as the engine does; an exception is logged, not thrown.
        public static object CallMessage(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return null;
            try
            {
                object[] args = m.GetParameters().Length == 1 ? new object[] { arg } : null;
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName = null)
        {
            if (routine == null) return null;
            Coroutine c = new Coroutine { Owner = owner, Routine = routine, MethodName = methodName, StartFrame = Time.frameCount };
            c.Stack.Push(routine);
            Advance(c);
            if (!c.Done) s_coroutines.Add(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_coroutines)
                if (c.Owner == (object)owner && (match == null || match(c))) c.Done = true;
            s_coroutines.RemoveAll(c => c.Done);
        }

        // Runs the coroutine until it yields something to wait on, or ends.
        private static void Advance(Coroutine c)
        {
            while (c.Stack.Count > 0)
            {
                IEnumerator top = c.Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.Done = true; return; }
                if (!more) { c.Stack.Pop(); continue; }
                object y = top.Current;
                IEnumerator nested = y as IEnumerator;
                if (nested != null && !(y is CustomYieldInstruction)) { c.Stack.Push(nested); continue; }
                c.Waiting = y;
                WaitForSeconds ws = y as WaitForSeconds;
                if (ws != null) c.WaitUntil = Time.time + ws.m_seconds;
                return;
            }
            c.Done = true;
        }

        private static bool Ready(Coroutine c, bool endOfFrame)
        {
            object w = c.Waiting;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w == null) return true;
            if (w is WaitForSeconds) return Time.time >= c.WaitUntil;
            Coroutine other = w as Coroutine;
            if (other != null) return other.Done;
            AsyncOperation op = w as AsyncOperation;
            if (op != null) return op.isDone;
            CustomYieldInstruction cy = w as CustomYieldInstruction;
            if (cy != null) return !cy.keepWaiting;
            PropertyInfo isDone = w.GetType().GetProperty("isDone");
            if (isDone != null && isDone.PropertyType == typeof(bool)) return (bool)isDone.GetValue(w, null);
            return true;
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (c.Done || (!endOfFrame && c.StartFrame == Time.frameCount && c.Waiting == null)) continue;
                if (c.Owner == null || !c.Owner.gameObject.activeInHierarchy) continue;
                if (Ready(c, endOfFrame)) Advance(c);
            }
            s_coroutines.RemoveAll(c => c.Done);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_invokes.Add(new InvokeEntry { Owner = owner, Method = method, Time = Time.time + time, Repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_invokes.RemoveAll(i => i.Owner == (object)owner && (method == null || i.Method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_invokes.Exists(i => i.Owner == (object)owner && (method == null || i.Method == method));
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry e in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(e) || Time.time < e.Time) continue;
                if (e.Repeat > 0f) e.Time += e.Repeat; else s_invokes.Remove(e);
                if (e.Owner != null) CallMessage(e.Owner, e.Method, null);
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        private static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> d in s_destroys.ToArray())
            {
                if (Time.time + 1e-5f < d.Value) continue;
                s_destroys.Remove(d);
                if (d.Key != null) d.Key.DestroyNow();
            }
        }

        private static List<MonoBehaviour> Live()
        {
            return s_behaviours.FindAll(b => b != null && b.isActiveAndEnabled);
        }

        private static void Each(string message)
        {
            foreach (MonoBehaviour mb in Live())
                if (mb.isActiveAndEnabled) CallMessage(mb, message, null);
        }

        // One frame of the engine.
        public static void Step()
        {
            Time.Advance(FrameTime);
            foreach (MonoBehaviour mb in Live())
            {
                if (mb.m_started || !mb.isActiveAndEnabled) continue;
                mb.m_started = true;
                IEnumerator r = CallMessage(mb, "Start", null) as IEnumerator;
                if (r != null) mb.StartCoroutine(r);
            }
            // FixedUpdate runs exactly once per frame here, unlike Unity, which runs it zero or
            // more times to keep pace with its fixed time step.
            Each("FixedUpdate");
            Each("Update");
            RunInvokes();
            RunCoroutines(false);
            Each("LateUpdate");
            RunCoroutines(true);
            RunDestroys();
        }

        // Runs frames until Application.Quit is called or maxFrames have run (0: no limit).
        public static int Run(int maxFrames)
        {
            int frames = 0;
            while (!Application.quitRequested && (maxFrames <= 0 || frames < maxFrames))
            {
                Step();
                frames++;
            }
            if (Application.quitRequested) Each("OnApplicationQuit");
            return frames;
        }

        // Runs frames until the condition holds or maxFrames have run; gives whether it holds.
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Step();
            }
            return condition();
        }
    }

    public static class Time
    {
        private static float s_timeScale = 1f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Equals deltaTime here, while Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        /// <summary>
        /// Simulated time equal to unscaledTime, while Unity's value is the real time elapsed since
        /// startup.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return s_timeScale; } set { s_timeScale = value; } }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * s_timeScale;
            time += deltaTime;
        }
    }
}
