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
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public bool loop;
        bool playing, paused;
        double startAt;

        /// <summary>True from Play until Stop, or until the clip (when it has a length and does not loop) has played through.</summary>
        public bool isPlaying => playing && !paused && (loop || clip == null || clip.length <= 0 || Time.now < startAt + clip.length / Math.Max(0.01f, Math.Abs(pitch)));
        public void Play() { playing = true; paused = false; startAt = Time.now; }
        public void PlayDelayed(float delay) { playing = true; paused = false; startAt = Time.now + delay; }
        public void Stop() { playing = false; paused = false; }
        internal override void OnActivation(bool active) { if (!active) Stop(); }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
        public static float volume { get; set; } = 1f;
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0 }

    public class AnimationClip : Object
    {
        /// <summary>Length in seconds (settable, as there are no curves).</summary>
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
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
        public float length => clip != null ? clip.length : 0f;
    }

    /// <summary>
    /// Legacy animation: clips registered by name (AddClip, or the host-settable clip list `clips`);
    /// Play starts a state that advances with game time and ends after the clip's length unless it loops.
    /// </summary>
    public class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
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
        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) return;
            RemoveClip(newName);
            states.Add(new AnimationState { clip = clip, name = newName, wrapMode = mode != WrapMode.Default ? mode : clip.wrapMode });
        }
        public void RemoveClip(string clipName) => states.RemoveAll(s => s.name == clipName);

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
        public void Stop() { foreach (var s in states) { s.playing = false; s.time = 0; } }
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

    public class Animator : Behaviour
    {
    }

    public class Shader : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public Material() { }
        public Material(Material source)
        {
            if (source == null) return;
            name = source.name;
            shader = source.shader;
            props = new Dictionary<string, object>(source.props);
        }
        public void SetColor(string name, Color value) => props[name] = value;
        public void SetTexture(string name, Texture value) => props[name] = value;
        internal override Object CloneAsset() => new Material(this);
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        bool on = true;
        public bool enabled { get => on; set => on = value; }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public enum FogMode { ExponentialSquared = 3 }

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
