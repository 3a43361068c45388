// Part of the stand-in for the Unity engine: audio, legacy animation, Animator, materials, textures, sprites,
// renderers, TextMesh and RenderSettings, with their state kept but no sound or picture made.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Length in seconds (settable, as there is no sound data).</summary>
        public float length { get; set; }
        public int frequency { get; set; } = 44100;
        public int channels { get; set; } = 1;
        public int samples => (int)(length * frequency);
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, channels = channels, frequency = frequency, length = frequency > 0 ? (float)lengthSamples / frequency : 0 };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, mute, playOnAwake = true;
        bool playing, paused;
        double startAt;

        /// <summary>True from Play until Stop, or until the clip (when it has a length and does not loop) has played through.</summary>
        public bool isPlaying => playing && !paused && (loop || clip == null || clip.length <= 0 || Time.now < startAt + clip.length / Math.Max(0.01f, Math.Abs(pitch)));
        public float time { get => playing ? (float)Math.Max(0, Time.now - startAt) : 0f; set { } }
        public void Play() { playing = true; paused = false; startAt = Time.now; }
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) { playing = true; paused = false; startAt = Time.now + delay; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        internal override void OnActivation(bool active) { if (!active) Stop(); }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
        public static float volume { get; set; } = 1f;
    }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public class AnimationClip : Object
    {
        /// <summary>Length in seconds (settable, as there are no curves).</summary>
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
    }

    public sealed class AnimationState
    {
        internal bool playing;
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float weight { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public bool enabled { get => playing; set => playing = value; }
        public float length => clip != null ? clip.length : 0f;
        public float normalizedTime { get => length > 0 ? time / length : 0f; set => time = value * length; }
        public float normalizedSpeed { get => length > 0 ? speed / length : 0f; set => speed = value * length; }
    }

    /// <summary>
    /// Legacy animation: clips registered by name (AddClip, or the host-settable clip list `clips`);
    /// Play starts a state that advances with game time and ends after the clip's length unless it loops.
    /// </summary>
    public class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        public bool animatePhysics;
        WrapMode mode = WrapMode.Default;
        List<AnimationState> states = new List<AnimationState>();

        /// <summary>Host-facing: sets the clips (each under its own name), as the inspector list would.</summary>
        public AnimationClip[] clips
        {
            get { var l = new List<AnimationClip>(); foreach (var s in states) l.Add(s.clip); return l.ToArray(); }
            set { states.Clear(); if (value != null) foreach (var c in value) if (c != null) AddClip(c, c.name); }
        }
        public WrapMode wrapMode { get => mode; set { mode = value; foreach (var s in states) s.wrapMode = value; } }
        public bool isPlaying { get { foreach (var s in states) if (s.playing) return true; return false; } }
        public AnimationState this[string name] { get { foreach (var s in states) if (s.name == name) return s; return null; } }
        public int GetClipCount() => states.Count;
        public AnimationClip GetClip(string name) => this[name]?.clip;
        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) return;
            RemoveClip(newName);
            states.Add(new AnimationState { clip = clip, name = newName, wrapMode = mode != WrapMode.Default ? mode : clip.wrapMode });
        }
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame = false) => AddClip(clip, newName);
        public void RemoveClip(string clipName) => states.RemoveAll(s => s.name == clipName);
        public void RemoveClip(AnimationClip clip) => states.RemoveAll(s => s.clip == clip);

        public bool Play() => Play(PlayMode.StopSameLayer);
        public bool Play(PlayMode mode)
        {
            if (clip == null) return false;
            if (this[clip.name] == null) AddClip(clip, clip.name);
            return Play(clip.name, mode);
        }
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            var st = this[animation];
            if (st == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (var s in states) if (s != st) s.playing = false;
            if (!st.playing) st.time = 0;
            st.playing = true;
            return true;
        }
        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => Play(animation, mode);
        public void Blend(string animation, float targetWeight = 1f, float fadeLength = 0.3f) => Play(animation);
        public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer) { Play(animation, mode); return this[animation]; }
        public AnimationState CrossFadeQueued(string animation, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer) => PlayQueued(animation, queue, mode);
        public void Stop() { foreach (var s in states) { s.playing = false; s.time = 0; } }
        public void Stop(string name) { var s = this[name]; if (s != null) { s.playing = false; s.time = 0; } }
        public void Rewind() { foreach (var s in states) s.time = 0; }
        public void Rewind(string name) { var s = this[name]; if (s != null) s.time = 0; }
        public void Sample() { }
        public bool IsPlaying(string name) => this[name]?.playing == true;
        public IEnumerator GetEnumerator() => states.ToArray().GetEnumerator();

        internal void Advance(float dt)
        {
            if (!isEnabled || go == null || !go.activeH) return;
            foreach (var s in states)
            {
                if (!s.playing) continue;
                s.time += dt * s.speed;
                bool ends = s.wrapMode != WrapMode.Loop && s.wrapMode != WrapMode.PingPong && s.wrapMode != WrapMode.ClampForever;
                if (ends && (s.speed >= 0 ? s.time >= s.length : s.time <= 0)) { s.playing = false; s.time = 0; }
            }
        }
        internal override void OnActivation(bool active)
        {
            if (!active) Stop();
            else if (playAutomatically && clip != null && !isPlaying) Play();
        }
        internal override void AfterClone()
        {
            var old = states;
            states = new List<AnimationState>();
            foreach (var s in old) states.Add(new AnimationState { clip = s.clip, name = s.name, speed = s.speed, wrapMode = s.wrapMode, weight = s.weight });
        }
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool applyRootMotion { get; set; }
        /// <summary>The state last started with Play (for the host and tests to read).</summary>
        public string currentState { get; private set; }
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => currentState = stateName;
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1) => currentState = stateName;
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters.Remove(name);
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void Rebind() => parameters.Clear();
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 1;
        public virtual int height { get; set; } = 1;
    }

    public class Material : Object
    {
        Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            if (source == null) return;
            name = source.name;
            shader = source.shader;
            props = new Dictionary<string, object>(source.props);
        }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => props.TryGetValue("_MainTex_ST_offset", out var v) ? (Vector2)v : Vector2.zero; set => props["_MainTex_ST_offset"] = value; }
        public Vector2 mainTextureScale { get => props.TryGetValue("_MainTex_ST_scale", out var v) ? (Vector2)v : Vector2.one; set => props["_MainTex_ST_scale"] = value; }
        public void SetColor(string name, Color value) => props[name] = value;
        public Color GetColor(string name) => props.TryGetValue(name, out var v) && v is Color c ? c : Color.white;
        public void SetTexture(string name, Texture value) => props[name] = value;
        public Texture GetTexture(string name) => props.TryGetValue(name, out var v) ? v as Texture : null;
        public void SetFloat(string name, float value) => props[name] = value;
        public float GetFloat(string name) => props.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void SetInt(string name, int value) => props[name] = value;
        public int GetInt(string name) => props.TryGetValue(name, out var v) && v is int i ? i : 0;
        public bool HasProperty(string name) => true;
        internal override Object CloneAsset() => new Material(this);
    }

    public class Sprite : Object
    {
        public Texture texture { get; set; }
    }

    /// <summary>Renderer: reading `material` gives this renderer its own copy of the shared material, as Unity does.</summary>
    public class Renderer : Component
    {
        bool on = true;
        Material[] mats = new Material[1];
        HashSet<Material> own = new HashSet<Material>();
        public bool enabled { get => on; set => on = value; }
        public bool isVisible => on && go != null && go.activeH;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Material sharedMaterial { get => mats.Length > 0 ? mats[0] : null; set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
        public Material[] sharedMaterials { get => (Material[])mats.Clone(); set => mats = value != null ? (Material[])value.Clone() : new Material[0]; }
        public Material material
        {
            get { if (mats.Length == 0) mats = new Material[1]; return Own(0); }
            set => sharedMaterial = value;
        }
        public Material[] materials
        {
            get { for (int i = 0; i < mats.Length; i++) Own(i); return (Material[])mats.Clone(); }
            set => sharedMaterials = value;
        }
        Material Own(int i)
        {
            if (mats[i] == null) { mats[i] = new Material { name = "Default-Material (Instance)" }; own.Add(mats[i]); }
            else if (!own.Contains(mats[i])) { mats[i] = new Material(mats[i]) { name = mats[i].name + " (Instance)" }; own.Add(mats[i]); }
            return mats[i];
        }
        public Bounds bounds => new Bounds(transform.position, Vector3.one);
        internal override void AfterClone() { mats = (Material[])mats.Clone(); own = new HashSet<Material>(); }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
        public float characterSize = 1f;
        public Font font;
        public TextAnchor anchor;
        public FontStyle fontStyle;
    }

    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }
        public static FogMode fogMode { get; set; }
        public static Color ambientLight { get; set; }
        public static Material skybox { get; set; }
        internal static void ResetDefaults()
        {
            fog = false; fogColor = new Color(0.5f, 0.5f, 0.5f, 1f); fogDensity = 0.01f; fogStartDistance = 0f; fogEndDistance = 300f;
            fogMode = FogMode.ExponentialSquared; ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f); skybox = null;
        }
        static RenderSettings() { ResetDefaults(); }
    }
}
