/*
 * Stands in for the iTween tweening plugin: a small replacement written from the calls the game's
 * scripts make, not the published plugin. Each tween is an iTween component added to the tweened
 * object and advanced in Update on game time. Hashtable keys are matched without regard to case;
 * numbers of any type are taken as float; a single-axis key ("x", "y", "z") leaves the other axes
 * alone. When a tween ends it applies its end value, sends "oncomplete" and removes itself; looping
 * tweens run until stopped. Messages go by method name to every script on the target object
 * (private methods too) and are dropped where no script has that method.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutExpo, easeInBounce, easeOutBounce, easeInBack, easeOutBack, easeInOutBack, punch }

    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Rotate, Scale, Punch, ShakePosition, ShakeRotation, Value }

    static readonly System.Random shakeRandom = new System.Random(1);

    Kind kind;
    Hashtable args = new Hashtable();
    float duration = 1f, delayLeft, elapsed;
    EaseType ease = EaseType.easeOutExpo;
    LoopType loop = LoopType.none;
    bool local, started, done, backwards;
    float?[] goal = new float?[3];      // target per axis (null: leave that axis alone); amount for punch/shake
    Vector3 start, end;                 // end is the amount for punch/shake

    public static Hashtable Hash(params object[] keysAndValues)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
            hash[keysAndValues[i]] = keysAndValues[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
    public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false); }
    public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, true); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true); }
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Kind.Punch, false); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakePosition, false); }
    public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakeRotation, false); }
    /// <summary>Tweens the number "from" to "to" and sends each value with "onupdate".</summary>
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value, false); }

    /// <summary>Stops the object's tweens. Punch and shake tweens put their object back at rest; others leave it where it is.</summary>
    public static void Stop(GameObject target)
    {
        if (target != null)
            foreach (iTween t in target.GetComponents<iTween>())
                t.Dispose(true);
    }

    /// <summary>Eased progress (0 to 1, overshooting for back) at time fraction t.</summary>
    public static float Ease(EaseType type, float t)
    {
        const float s = 1.70158f, s2 = s * 1.525f;
        float u = t - 1f;
        switch (type)
        {
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
            case EaseType.easeInBounce: return 1f - Bounce(1f - t);
            case EaseType.easeOutBounce: return Bounce(t);
            case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
            case EaseType.easeOutBack: return u * u * ((s + 1f) * u + s) + 1f;
            case EaseType.easeInOutBack:
                float d = 2f * t, e = 2f * t - 2f;
                return t < 0.5f ? d * d * ((s2 + 1f) * d - s2) / 2f : (e * e * ((s2 + 1f) * e + s2) + 2f) / 2f;
            case EaseType.punch: return PunchCurve(t);
            default: return t;
        }
    }

    static float Bounce(float t)
    {
        const float n = 7.5625f, d = 2.75f;
        if (t < 1f / d) return n * t * t;
        if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
        t -= 2.625f / d;
        return n * t * t + 0.984375f;
    }

    // Swings out toward the amount, then back and forth with a shrinking swing, ending at 0.
    static float PunchCurve(float t)
    {
        return (1f - t) * (1f - t) * (float)Math.Sin(t * 2.0 * Math.PI / 0.3);
    }

    static void Launch(GameObject target, Hashtable raw, Kind kind, bool from)
    {
        if (target == null || raw == null)
            return;
        Hashtable a = new Hashtable();
        foreach (DictionaryEntry entry in raw)
            a[entry.Key.ToString().ToLowerInvariant()] = entry.Value;

        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = a;
        if (a["time"] != null) t.duration = ToFloat(a["time"]);
        if (a["delay"] != null) t.delayLeft = ToFloat(a["delay"]);
        if (a["easetype"] != null) t.ease = (EaseType)a["easetype"];
        if (a["looptype"] != null) t.loop = (LoopType)a["looptype"];
        if (a["islocal"] != null) t.local = Convert.ToBoolean(a["islocal"], CultureInfo.InvariantCulture);
        t.goal = t.ReadGoal();

        if (from)
        {
            // Where the object rests: its value now, or where unfinished tweens of its kind would leave it.
            Vector3 rest = t.Read();
            foreach (iTween other in target.GetComponents<iTween>())
                if (other != t && !other.done && other.kind == kind && other.local == t.local)
                {
                    rest = Over(other.goal, rest);
                    other.Dispose(false);
                }
            t.Write(Over(t.goal, rest));
            t.goal = new float?[] { rest.x, rest.y, rest.z };
        }
    }

    bool Additive { get { return kind == Kind.Punch || kind == Kind.ShakePosition || kind == Kind.ShakeRotation; } }

    // 0: position, 1: rotation, 2: scale (what the tween writes to).
    int Channel
    {
        get
        {
            if (kind == Kind.Move || kind == Kind.ShakePosition) return 0;
            return kind == Kind.Rotate || kind == Kind.ShakeRotation ? 1 : 2;
        }
    }

    void Dispose(bool restore)
    {
        if (done)
            return;
        if (restore && started && Additive)
            Write(start);
        done = true;
        Destroy(this);
    }

    float?[] ReadGoal()
    {
        float?[] g = new float?[3];
        object value = kind == Kind.Move ? args["position"] : kind == Kind.Scale ? args["scale"] : null;
        if (value is Vector3)
        {
            Vector3 v = (Vector3)value;
            g = new float?[] { v.x, v.y, v.z };
        }
        string[] axes = { "x", "y", "z" };
        for (int i = 0; i < 3; i++)
            if (args[axes[i]] != null)
                g[i] = ToFloat(args[axes[i]]);
        return g;
    }

    Vector3 Read()
    {
        Transform tr = transform;
        if (Channel == 0) return local ? tr.localPosition : tr.position;
        if (Channel == 1) return local ? tr.localEulerAngles : tr.eulerAngles;
        return tr.localScale;
    }

    void Write(Vector3 v)
    {
        Transform tr = transform;
        if (Channel == 0) { if (local) tr.localPosition = v; else tr.position = v; }
        else if (Channel == 1) { if (local) tr.localEulerAngles = v; else tr.eulerAngles = v; }
        else tr.localScale = v;
    }

    static Vector3 Over(float?[] g, Vector3 v)
    {
        return new Vector3(g[0] ?? v.x, g[1] ?? v.y, g[2] ?? v.z);
    }

    static Vector3 Lerp(Vector3 a, Vector3 b, float e)
    {
        return new Vector3(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e, a.z + (b.z - a.z) * e);
    }

    void Update()
    {
        if (done)
            return;
        float dt = Time.deltaTime;
        if (!started)
        {
            delayLeft -= dt;
            if (delayLeft > 0f)
                return;
            dt = -delayLeft;
            Begin();
            if (done)
                return;
        }
        elapsed += dt;
        while (elapsed >= duration)
        {
            if (loop == LoopType.none)
            {
                Finish();
                return;
            }
            elapsed -= duration;
            if (loop == LoopType.pingPong)
                backwards = !backwards;
        }
        float t = elapsed / duration;
        Apply(backwards ? 1f - t : t);
    }

    void Begin()
    {
        started = true;
        // A tween that starts replaces a running one writing the same value of the same object;
        // a punch or shake does not replace a move, rotation or scale tween.
        if (kind != Kind.Value)
            foreach (iTween other in GetComponents<iTween>())
                if (other != this && other.started && !other.done && other.kind != Kind.Value
                    && other.Channel == Channel && (!Additive || other.Additive))
                    other.Dispose(true);
        if (kind != Kind.Value)
        {
            start = Read();
            end = Additive ? Over(goal, new Vector3(0f, 0f, 0f)) : Over(goal, start);
        }
        if (duration <= 0f)
        {
            loop = LoopType.none;
            Finish();
        }
    }

    void Apply(float t)
    {
        switch (kind)
        {
            case Kind.Value:
                Send("onupdate", "onupdatetarget", LerpValue(args["from"], args["to"], Ease(ease, t)));
                return;
            case Kind.Punch:
                float p = PunchCurve(t);
                Write(new Vector3(start.x + end.x * p, start.y + end.y * p, start.z + end.z * p));
                break;
            case Kind.ShakePosition:
            case Kind.ShakeRotation:
                float k = 1f - t;
                Write(new Vector3(start.x + Jitter() * end.x * k, start.y + Jitter() * end.y * k, start.z + Jitter() * end.z * k));
                break;
            default:
                Write(Lerp(start, end, Ease(ease, t)));
                break;
        }
    }

    static float Jitter()
    {
        lock (shakeRandom)
            return (float)(shakeRandom.NextDouble() * 2.0 - 1.0);
    }

    void Finish()
    {
        if (kind == Kind.Value)
            Send("onupdate", "onupdatetarget", LerpValue(args["from"], args["to"], 1f));
        else
            Write(Additive ? start : end);
        Dispose(false);
        Send("oncomplete", "oncompletetarget", null);
    }

    static object LerpValue(object a, object b, float e)
    {
        if (e == 1f)
            return b;
        float from = ToFloat(a);
        return from + (ToFloat(b) - from) * e;
    }

    // Sends the message named by args[methodKey] to every script on args[targetKey] (default: this object).
    void Send(string methodKey, string targetKey, object arg)
    {
        string method = args[methodKey] as string;
        if (string.IsNullOrEmpty(method))
            return;
        GameObject target = args[targetKey] != null ? args[targetKey] as GameObject : gameObject;
        if (target == null)
            return;
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
            if (script != null)
                Call(script, method, arg);
    }

    static void Call(MonoBehaviour script, string method, object arg)
    {
        for (Type type = script.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name != method || ps.Length > 1)
                    continue;
                try
                {
                    m.Invoke(script, ps.Length == 0 ? null : new object[] { ConvertTo(arg, ps[0].ParameterType) });
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);   // logged, as a message's exception is in Unity
                }
                return;
            }
    }

    static object ConvertTo(object value, Type type)
    {
        if (value == null || type.IsInstanceOfType(value))
            return value == null && type.IsValueType ? Activator.CreateInstance(type) : value;
        if (value is IConvertible)
        {
            if (type == typeof(int))
                return (int)Math.Round(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            if (typeof(IConvertible).IsAssignableFrom(type))
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
        return type.IsValueType ? Activator.CreateInstance(type) : null;
    }

    static float ToFloat(object value)
    {
        return Convert.ToSingle(value, CultureInfo.InvariantCulture);
    }
}
