// Part of the stand-in for the Unity engine: the frame loop that the Unity player runs (host-facing, not Unity API), Time and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop, driven by the host: Frame() runs one 0.02 s frame (Starts, FixedUpdate, trigger
    /// check, Update, Invokes, coroutines, animations, LateUpdate, end-of-frame destroys); Run(seconds)
    /// runs frames for that much time; Quit() sends the quit messages; Reset() forgets the whole scene.
    /// </summary>
    public static class PlayerLoop
    {
        /// <summary>
        /// Game time advances by exactly 0.02 s each Frame, whatever the wall clock, while in Unity
        /// each frame advances by the real time it took.
        /// </summary>
        public const float FrameTime = 0.02f;
        const double FrameStep = 0.02, Eps = 1e-5; // game time is kept in double; due times within Eps count as reached

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<Animation> animations = new List<Animation>();
        internal static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
        static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static long invokeSeq;
        static bool anyDestroyed;

        class InvokeEntry { public MonoBehaviour target; public string name; public MethodInfo method; public double due, rate; public long seq; public bool cancelled; }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            else if (c is Collider col) colliders.Add(col);
            else if (c is Animation a) animations.Add(a);
        }

        /// <summary>Runs one frame of 0.02 s game time.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.now += FrameStep;
            Input.BeginFrame();
            RunStarts();
            // FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
            // a frame to keep pace with fixedDeltaTime.
            CallAll("FixedUpdate");
            CheckTriggers();
            RunStarts();
            CallAll("Update");
            RunInvokes();
            RunCoroutines();
            foreach (var a in animations.ToArray()) if (!a.destroyed) a.Advance(Time.deltaTime);
            CallAll("LateUpdate");
            RunDestroys();
            Input.EndFrame();
        }

        /// <summary>Runs frames until that many seconds (at 0.02 s a frame) have passed.</summary>
        public static void Run(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Sends OnApplicationPause(true) and OnApplicationQuit to every live script, as when the player quits.</summary>
        public static void Quit()
        {
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && Messages.Find(mb.GetType(), "OnApplicationPause", 1) is MethodInfo m) Messages.Run(mb, m, new object[] { true });
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed) Messages.Call(mb, "OnApplicationQuit");
        }

        /// <summary>Forgets every object of the scene without callbacks (they compare equal to null afterwards),
        /// sets the time back to 0 and clears input, the pointer target and the loaded PlayerPrefs.</summary>
        public static void Reset()
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); colliders.Clear(); animations.Clear(); startQueue.Clear();
            coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); overlaps.Clear();
            Time.ResetClock();
            Input.Clear();
            Physics.pointerTarget = null;
            PlayerPrefs.Unload();
            AudioListener.pause = false;
            RenderSettings.ResetDefaults();
        }

        static void RunStarts()
        {
            if (startQueue.Count == 0) return;
            var queued = startQueue.ToArray();
            startQueue.Clear();
            foreach (var mb in queued)
            {
                mb.startQueued = false;
                if (mb.destroyed || mb.started) continue;
                if (!mb.isEnabled || !mb.go.activeH) continue;
                mb.started = true;
                Messages.Call(mb, "Start");
            }
        }

        static void CallAll(string message)
        {
            foreach (var mb in behaviours.ToArray())
            {
                if (mb.destroyed || !mb.started || !mb.isEnabled || !mb.go.activeH) continue;
                var m = Messages.Find(mb.GetType(), message, 0);
                if (m != null) Messages.Run(mb, m, null);
            }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour target, string name, MethodInfo m, float delay, float rate)
        {
            invokes.Add(new InvokeEntry { target = target, name = name, method = m, due = Time.now + delay, rate = rate, seq = ++invokeSeq });
        }
        internal static void CancelInvokes(MonoBehaviour target, string name)
        {
            foreach (var e in invokes) if (ReferenceEquals(e.target, target) && (name == null || e.name == name)) e.cancelled = true;
            invokes.RemoveAll(e => e.cancelled);
        }
        internal static bool IsInvoking(MonoBehaviour target, string name) =>
            invokes.Any(e => !e.cancelled && ReferenceEquals(e.target, target) && (name == null || e.name == name));

        static void RunInvokes()
        {
            var due = invokes.Where(e => e.due <= Time.now + Eps).OrderBy(e => e.due).ThenBy(e => e.seq).ToList();
            foreach (var e in due)
            {
                if (e.cancelled) continue;
                if (e.target.destroyed) { e.cancelled = true; continue; }
                if (e.rate > 0) e.due += e.rate; else e.cancelled = true;
                Messages.Run(e.target, e.method, null);
            }
            invokes.RemoveAll(e => e.cancelled);
        }

        // ---- Coroutines ----
        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (var c in coroutines) if (ReferenceEquals(c.owner, owner) && (methodName == null || c.methodName == methodName)) c.done = true;
        }

        /// <summary>Resumes the coroutine until its next yield and records what it waits for.</summary>
        internal static void Step(Coroutine co)
        {
            try
            {
                while (!co.done)
                {
                    var top = co.stack.Peek();
                    if (!top.MoveNext())
                    {
                        co.stack.Pop();
                        if (co.stack.Count == 0) co.done = true;
                        continue;
                    }
                    object y = top.Current;
                    co.resumeFrame = Time.frameCount + 1;
                    co.resumeAt = 0;
                    if (y is WaitForSeconds w) co.resumeAt = Time.now + w.seconds;
                    else if (y is Coroutine other) co.waitFor = other;
                    else if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                    return;
                }
            }
            catch (Exception e) { co.done = true; Debug.LogException(e); }
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed) { co.done = true; continue; }
                if (co.waitFor != null) { if (!co.waitFor.done) continue; co.waitFor = null; }
                if (Time.frameCount < co.resumeFrame || Time.now + Eps < co.resumeAt) continue;
                Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- Physics triggers ----
        static readonly Dictionary<Type, bool> triggerReceivers = new Dictionary<Type, bool>();
        static bool HasTriggerReceiver(GameObject g)
        {
            foreach (var c in g.components)
            {
                if (!(c is MonoBehaviour mb)) continue;
                Type t = mb.GetType();
                if (!triggerReceivers.TryGetValue(t, out bool r))
                    triggerReceivers[t] = r = Messages.Has(mb, "OnTriggerEnter", 1) || Messages.Has(mb, "OnTriggerExit", 1);
                if (r) return true;
            }
            return false;
        }

        /// <summary>Sends OnTriggerEnter to both objects of each pair of live colliders (one of them a trigger)
        /// whose world boxes begin to overlap, and OnTriggerExit when they part.</summary>
        static void CheckTriggers()
        {
            int n = 0;
            var cs = new Collider[colliders.Count];
            var min = new Vector3[cs.Length];
            var max = new Vector3[cs.Length];
            var recv = new bool[cs.Length];
            var keys = new float[cs.Length];
            foreach (var c in colliders)
            {
                if (c.destroyed || !c.enabled || !c.go.activeH) continue;
                Bounds b = c.bounds;
                cs[n] = c; min[n] = b.min; max[n] = b.max; keys[n] = min[n].x;
                recv[n] = HasTriggerReceiver(c.go);
                n++;
            }
            var order = new int[n];
            for (int i = 0; i < n; i++) order[i] = i;
            Array.Sort(keys, order, 0, n);
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int oi = 0; oi < n; oi++)
            {
                int i = order[oi];
                Collider a = cs[i];
                for (int oj = oi + 1; oj < n; oj++)
                {
                    int j = order[oj];
                    if (min[j].x >= max[i].x) break;
                    Collider b = cs[j];
                    // Overlap is tested only on the colliders' axis-aligned world bounds, and no
                    // Rigidbody is needed. Unity tests the actual collider shapes and sends
                    // trigger messages only when one of the pair has a Rigidbody.
                    if (!(a.isTrigger || b.isTrigger) || !(recv[i] || recv[j]) || a.go == (object)b.go) continue;
                    if (min[i].y < max[j].y && min[j].y < max[i].y && min[i].z < max[j].z && min[j].z < max[i].z)
                    {
                        var key = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
                        now.Add(key);
                        if (!overlaps.Contains(key)) entered.Add(key);
                    }
                }
            }
            var exited = overlaps.Where(p => !now.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed && p.Item1.enabled && p.Item2.enabled && p.Item1.go.activeH && p.Item2.go.activeH).ToList();
            overlaps = now;
            foreach (var (a, b) in entered) { SendTrigger(a.go, "OnTriggerEnter", b); SendTrigger(b.go, "OnTriggerEnter", a); }
            foreach (var (a, b) in exited) { SendTrigger(a.go, "OnTriggerExit", b); SendTrigger(b.go, "OnTriggerExit", a); }
        }

        static void SendTrigger(GameObject g, string message, Collider other)
        {
            if (g.destroyed) return;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && Messages.Find(mb.GetType(), message, 1) is MethodInfo m) Messages.Run(mb, m, new object[] { other });
        }

        // ---- Destroy ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (Object.IsNull(obj)) return;
            destroyQueue.Add((obj, Time.now + Math.Max(0f, t)));
        }

        static void RunDestroys()
        {
            var due = destroyQueue.Where(d => d.due <= Time.now + Eps).ToList();
            destroyQueue.RemoveAll(d => d.due <= Time.now + Eps);
            foreach (var d in due) DestroyNow(d.obj);
            if (anyDestroyed)
            {
                anyDestroyed = false;
                objects.RemoveAll(o => o.destroyed);
                behaviours.RemoveAll(o => o.destroyed);
                colliders.RemoveAll(o => o.destroyed);
                animations.RemoveAll(o => o.destroyed);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            anyDestroyed = true;
            if (obj is GameObject g)
            {
                g.selfActive = false;
                g.RefreshActive();
                var all = new List<GameObject>();
                Collect(g, all);
                foreach (var o in all)
                    foreach (var c in o.components.ToArray()) if (c is MonoBehaviour mb && mb.awoken) Messages.Call(mb, "OnDestroy");
                foreach (var o in all)
                {
                    foreach (var c in o.components) Forget(c);
                    o.destroyed = true;
                }
                g.tr.parentT?.children.Remove(g.tr);
                g.tr.parentT = null;
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.onEnableCalled) { mb.onEnableCalled = false; Messages.Call(mb, "OnDisable"); }
                    if (mb.awoken) Messages.Call(mb, "OnDestroy");
                }
                else c.OnActivation(false);
                Forget(c);
                c.go?.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void Collect(GameObject g, List<GameObject> all)
        {
            all.Add(g);
            foreach (var ch in g.tr.children) Collect(ch.go, all);
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                CancelInvokes(mb, null);
                StopCoroutines(mb, null);
            }
        }
    }

    public static class Time
    {
        internal static double now;

        /// <summary>
        /// This is always 0.02 in this stub, inside FixedUpdate too. In Unity it is the measured
        /// duration of the last frame, and fixedDeltaTime inside FixedUpdate.
        /// </summary>
        public static float deltaTime => PlayerLoop.FrameTime;
        public static int frameCount { get; internal set; }

        internal static void ResetClock()
        {
            now = 0; frameCount = 0;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Log lines go to standard output, and warnings and errors go to standard error with a
        /// text prefix. Unity writes them to its own log with a stack trace.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message ?? "Null");
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + (message ?? "Null"));
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + (message ?? "Null"));
        /// <summary>One line: the exception type, its message and where it was thrown.</summary>
        public static void LogException(Exception exception)
        {
            string at = exception.StackTrace?.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? "";
            Console.Error.WriteLine(exception.GetType().Name + ": " + exception.Message + (at.Length > 0 ? " (" + at + ")" : ""));
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
