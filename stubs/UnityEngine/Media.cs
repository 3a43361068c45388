// Part of the stand-in for the Unity engine: audio, legacy animation, Animator, materials, textures, sprites,
// renderers, TextMesh and RenderSettings, with their state kept but no sound or picture made.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        bool playing;

        /// <summary>True from Play until Stop.</summary>
        public bool isPlaying => playing;
        /// <summary>
        /// Unlike Unity, where isPlaying turns false when a clip that doesn't loop finishes, the
        /// flag here stays set until Stop or deactivation, and no clip is needed.
        /// </summary>
        public void Play() { playing = true; }
        /// <summary>
        /// The delay is ignored and playing is set at once, whereas Unity starts the sound only
        /// after delay seconds.
        /// </summary>
        public void PlayDelayed(float delay) { playing = true; }
        public void Stop() { playing = false; }
        internal override void OnActivation(bool active) { if (!active) Stop(); }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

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
        public WrapMode wrapMode { get; set; }
        public float length => clip != null ? clip.length : 0f;
    }

    /// <summary>
    /// Legacy animation: clips registered by name (AddClip, or the host-settable clip list `clips`);
    /// Play starts a state that advances with game time and ends after the clip's length unless it loops.
    /// </summary>
    public class Animation : Behaviour
    {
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

        public bool Play(string animation)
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
        internal override void OnActivation(bool active) { if (!active) Stop(); }
        internal override void AfterClone()
        {
            var old = states;
            states = new List<AnimationState>();
            foreach (var s in old) states.Add(new AnimationState { clip = s.clip, name = s.name, speed = s.speed, wrapMode = s.wrapMode });
        }
    }

    public class Animator : Behaviour
    {
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        Dictionary<string, object> props = new Dictionary<string, object>();
        public Material() { }
        public Material(Material source)
        {
            if (source == null) return;
            name = source.name;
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

    public static class RenderSettings
    {
        public static Color fogColor { get; set; }
        public static Color ambientLight { get; set; }
        internal static void ResetDefaults()
        {
            fogColor = new Color(0.5f, 0.5f, 0.5f, 1f); ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
        }
        static RenderSettings() { ResetDefaults(); }
    }
}
