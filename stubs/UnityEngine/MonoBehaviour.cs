// Part of the stand-in for the Unity engine: MonoBehaviour (lifecycle messages, Invoke, coroutines) and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnableCalled, started, startQueued;

        internal override void OnActivation(bool active)
        {
            if (active)
            {
                if (!awoken)
                {
                    awoken = true;
                    Messages.Call(this, "Awake");
                    if (destroyed || !go.activeH) return;
                }
                if (isEnabled && !onEnableCalled) { onEnableCalled = true; Messages.Call(this, "OnEnable"); }
                if (isEnabled && !started && !startQueued) { startQueued = true; PlayerLoop.startQueue.Add(this); }
            }
            else
            {
                PlayerLoop.StopCoroutines(this, null);
                if (onEnableCalled) { onEnableCalled = false; Messages.Call(this, "OnDisable"); }
            }
        }

        internal override void OnEnabledChanged()
        {
            if (destroyed || go == null || !go.activeH || !awoken) return;
            if (isEnabled && !onEnableCalled)
            {
                onEnableCalled = true;
                Messages.Call(this, "OnEnable");
                if (isEnabled && !started && !startQueued) { startQueued = true; PlayerLoop.startQueue.Add(this); }
            }
            else if (!isEnabled && onEnableCalled) { onEnableCalled = false; Messages.Call(this, "OnDisable"); }
        }

        public static void print(object message) => Debug.Log(message);

        // Invoke: by method name, on game time; keeps running while the object is inactive.
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            var m = Messages.Find(GetType(), methodName, 0);
            if (m == null) { Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called."); return; }
            PlayerLoop.AddInvoke(this, methodName, m, Math.Max(0f, time), Math.Max(0f, repeatRate));
        }
        public void CancelInvoke(string methodName) => PlayerLoop.CancelInvokes(this, methodName ?? "");
        public void CancelInvoke() => PlayerLoop.CancelInvokes(this, null);
        public bool IsInvoking(string methodName) => PlayerLoop.IsInvoking(this, methodName ?? "");

        // Coroutines: stopped when the object is deactivated or the component destroyed.
        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);
        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (go == null || !go.activeH)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = this, root = routine, methodName = methodName };
            co.stack.Push(routine);
            PlayerLoop.coroutines.Add(co);
            PlayerLoop.Step(co);
            return co;
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    /// <summary>A running coroutine: its stack of nested enumerators and what it waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal double resumeAt;
        internal int resumeFrame;
        internal Coroutine waitFor;
        internal bool done;
    }

    /// <summary>Finds and calls script methods by name (lifecycle messages, Invoke).</summary>
    static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>The method of that name with that many parameters, declared by the script's class or a base class below MonoBehaviour.</summary>
        internal static MethodInfo Find(Type type, string name, int args)
        {
            if (cache.TryGetValue((type, name, args), out var found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == args) { found = m; break; }
            cache[(type, name, args)] = found;
            return found;
        }

        internal static bool Has(MonoBehaviour mb, string name, int args = 0) => Find(mb.GetType(), name, args) != null;

        internal static void Call(MonoBehaviour mb, string name)
        {
            var m = Find(mb.GetType(), name, 0);
            if (m != null) Run(mb, m, null);
        }

        /// <summary>Calls the method; an exception is logged and swallowed as Unity does. An IEnumerator result starts a coroutine.</summary>
        internal static void Run(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                object r = m.Invoke(mb, args);
                if (r is IEnumerator e && mb.go != null && mb.go.activeH) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
