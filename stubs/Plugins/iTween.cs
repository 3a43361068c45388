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
    public enum EaseType
    {
        linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
        easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
        easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
        easeInCirc, easeOutCirc, easeInOutCirc, spring, easeInBounce, easeOutBounce, easeInOutBounce,
        easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch
    }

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
    /// <summary>Tweens "from" to "to" (float, Vector3 or Color) and sends each value with "onupdate".</summary>
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value, false); }

    /// <summary>Stops every tween (on active objects, as Unity finds objects). Punch and shake tweens put their object back at rest; others leave it where it is.</summary>
    public static void Stop() { StopWhere(null, null); }
    public static void Stop(GameObject target) { if (target != null) StopWhere(target, null); }
    /// <summary>type: "move", "rotate", "scale", "punch", "shake" or "value".</summary>
    public static void Stop(GameObject target, string type) { if (target != null) StopWhere(target, type); }

    /// <summary>Eased progress (0 to 1, overshooting for back, elastic and spring) at time fraction t.</summary>
    public static float Ease(EaseType type, float t)
    {
        const float s = 1.70158f, s2 = s * 1.525f, pi = (float)Math.PI;
        float u = t - 1f;
        switch (type)
        {
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return t * (2f - t);
            case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * u * u;
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeOutCubic: return u * u * u + 1f;
            case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 4f * u * u * u + 1f;
            case EaseType.easeInQuart: return t * t * t * t;
            case EaseType.easeOutQuart: return 1f - u * u * u * u;
            case EaseType.easeInOutQuart: return t < 0.5f ? 8f * t * t * t * t : 1f - 8f * u * u * u * u;
            case EaseType.easeInQuint: return t * t * t * t * t;
            case EaseType.easeOutQuint: return u * u * u * u * u + 1f;
            case EaseType.easeInOutQuint: return t < 0.5f ? 16f * t * t * t * t * t : 16f * u * u * u * u * u + 1f;
            case EaseType.easeInSine: return 1f - (float)Math.Cos(t * pi / 2f);
            case EaseType.easeOutSine: return (float)Math.Sin(t * pi / 2f);
            case EaseType.easeInOutSine: return (1f - (float)Math.Cos(pi * t)) / 2f;
            case EaseType.easeInExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * u);
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
            case EaseType.easeInOutExpo:
                if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
                return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, 10 - 20 * t)) / 2f;
            case EaseType.easeInCirc: return 1f - (float)Math.Sqrt(Math.Max(0f, 1f - t * t));
            case EaseType.easeOutCirc: return (float)Math.Sqrt(Math.Max(0f, 1f - u * u));
            case EaseType.easeInOutCirc:
                return t < 0.5f ? (1f - (float)Math.Sqrt(Math.Max(0f, 1f - 4f * t * t))) / 2f
                                : (1f + (float)Math.Sqrt(Math.Max(0f, 1f - 4f * u * u))) / 2f;
            case EaseType.spring: // an underdamped spring (damping ratio 0.5) that settles on 1
                return t >= 1f ? 1f : 1f - (float)(Math.Exp(-6.0 * t) * (Math.Cos(10.392 * t) + 0.5774 * Math.Sin(10.392 * t)));
            case EaseType.easeInBounce: return 1f - Bounce(1f - t);
            case EaseType.easeOutBounce: return Bounce(t);
            case EaseType.easeInOutBounce: return t < 0.5f ? (1f - Bounce(1f - 2f * t)) / 2f : (1f + Bounce(2f * t - 1f)) / 2f;
            case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
            case EaseType.easeOutBack: return u * u * ((s + 1f) * u + s) + 1f;
            case EaseType.easeInOutBack:
                float d = 2f * t, e = 2f * t - 2f;
                return t < 0.5f ? d * d * ((s2 + 1f) * d - s2) / 2f : (e * e * ((s2 + 1f) * e + s2) + 2f) / 2f;
            case EaseType.easeInElastic: return t <= 0f || t >= 1f ? t : -(float)(Math.Pow(2, 10 * u) * Math.Sin((u - 0.075f) * 2f * pi / 0.3f));
            case EaseType.easeOutElastic: return t <= 0f || t >= 1f ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075f) * 2f * pi / 0.3f)) + 1f;
            case EaseType.easeInOutElastic:
                if (t <= 0f || t >= 1f) return t;
                float w = 2f * t - 1f, wave = (float)Math.Sin((w - 0.1125f) * 2f * pi / 0.45f);
                return w < 0f ? -0.5f * (float)Math.Pow(2, 10 * w) * wave : 0.5f * (float)Math.Pow(2, -10 * w) * wave + 1f;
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
        if (a["easetype"] != null) t.ease = ToEnum(a["easetype"], t.ease);
        if (a["looptype"] != null) t.loop = ToEnum(a["looptype"], t.loop);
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

    static void StopWhere(GameObject target, string type)
    {
        foreach (iTween t in target != null ? target.GetComponents<iTween>() : FindObjectsOfType<iTween>())
            if (type == null || string.Equals(t.TypeName, type, StringComparison.OrdinalIgnoreCase))
                t.Dispose(true);
    }

    string TypeName
    {
        get
        {
            switch (kind)
            {
                case Kind.Move: return "move";
                case Kind.Rotate: return "rotate";
                case Kind.Scale: return "scale";
                case Kind.Punch: return "punch";
                case Kind.Value: return "value";
                default: return "shake";
            }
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
        string whole = kind == Kind.Move ? "position" : kind == Kind.Rotate ? "rotation" : kind == Kind.Scale ? "scale" : "amount";
        object value = args[whole];
        if (value is Transform)
        {
            Transform tr = (Transform)value;
            value = kind == Kind.Move ? (local ? tr.localPosition : tr.position)
                  : kind == Kind.Rotate ? (local ? tr.localEulerAngles : tr.eulerAngles) : tr.localScale;
        }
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
        Send("onupdate", "onupdatetarget", args["onupdateparams"]);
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
        Send("oncomplete", "oncompletetarget", args["oncompleteparams"]);
    }

    static object LerpValue(object a, object b, float e)
    {
        if (e == 1f)
            return b;
        if (a is Vector3 && b is Vector3)
            return Lerp((Vector3)a, (Vector3)b, e);
        if (a is Color && b is Color)
        {
            Color x = (Color)a, y = (Color)b;
            return new Color(x.r + (y.r - x.r) * e, x.g + (y.g - x.g) * e, x.b + (y.b - x.b) * e, x.a + (y.a - x.a) * e);
        }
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

    static T ToEnum<T>(object value, T fallback) where T : struct
    {
        if (value is T)
            return (T)value;
        T parsed;
        return Enum.TryParse(value.ToString(), true, out parsed) ? parsed : fallback;
    }
}
