// Part of the stand-in for the Unity engine: Object (fake null, Instantiate, Destroy), GameObject and Component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal bool destroyed;
        int instanceId = ++lastId;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }
        public int GetInstanceID() => instanceId;

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => instanceId;
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        /// <summary>Destroys the object at the end of the frame (or t seconds of game time later).</summary>
        public static void Destroy(Object obj, float t = 0f) => PlayerLoop.ScheduleDestroy(obj, t);

        /// <summary>Copy of a plain asset (materials, clips...); GameObjects and components go through Cloner.</summary>
        internal virtual Object CloneAsset()
        {
            var c = (Object)MemberwiseClone();
            c.instanceId = ++lastId;
            c.destroyed = false;
            return c;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Instantiate(original, null, true, (position, rotation));
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool selfActive = true, activeH;
        string tagName = "Untagged";

        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            RefreshActive();
            foreach (var t in components) if (t != typeof(Transform)) AddComponent(t);
        }
        /// <summary>A registered object with its Transform and no lifecycle calls yet (activeH stays false until RefreshActive).</summary>
        internal GameObject(string name, bool raw)
        {
            this.name = name;
            tr = new Transform { go = this };
            components.Add(tr);
            PlayerLoop.objects.Add(this);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public bool activeSelf => selfActive;
        public bool activeInHierarchy => !destroyed && selfActive && (tr.parentT == null || tr.parentT.go.activeInHierarchy);
        /// <summary>
        /// Any string is accepted as a tag here, and null becomes "Untagged"; Unity throws when the
        /// tag is not defined in the project's tag list.
        /// </summary>
        public string tag { get => tagName; set => tagName = value ?? "Untagged"; }
        /// <summary>
        /// This is a plain string comparison, whereas Unity logs an error for a tag that is not
        /// defined.
        /// </summary>
        public bool CompareTag(string tag) => tagName == tag;

        public void SetActive(bool value)
        {
            if (selfActive == value || destroyed) return;
            selfActive = value;
            RefreshActive();
        }

        /// <summary>Brings the notified active state in line with activeSelf and the parents, calling
        /// Awake/OnEnable/OnDisable on the components of this object and its children.</summary>
        internal void RefreshActive()
        {
            if (destroyed) return;
            bool now = selfActive && (tr.parentT == null || tr.parentT.go.activeH);
            if (now == activeH) return;
            activeH = now;
            foreach (var c in components.ToArray())
            {
                if (activeH != now) return;
                if (!c.destroyed) c.OnActivation(now);
            }
            foreach (var child in tr.children.ToArray()) child.go.RefreshActive();
        }

        public T GetComponent<T>() { foreach (var c in components) if (c is T t && !c.destroyed) return t; return default(T); }
        public Component GetComponent(Type type) { foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
        public T[] GetComponents<T>() { var l = new List<T>(); foreach (var c in components) if (c is T t && !c.destroyed) l.Add(t); return l.ToArray(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            CollectInChildren(l, includeInactive);
            return l.ToArray();
        }
        void CollectInChildren<T>(List<T> l, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            l.AddRange(GetComponents<T>());
            foreach (var ch in tr.children) ch.go.CollectInChildren(l, includeInactive);
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return Array.FindAll(GetComponentsInChildren<Component>(includeInactive), c => type.IsInstanceOfType(c));
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return tr;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null) AddComponent(req);
            var c = AttachRaw(type);
            if (activeH) c.OnActivation(true);
            return c;
        }
        internal Component AttachRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            PlayerLoop.Register(c);
            return c;
        }

        /// <summary>
        /// A tag that is not defined just gives an empty array here, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var l = new List<GameObject>();
            foreach (var g in PlayerLoop.objects) if (!g.destroyed && g.activeH && g.tagName == tag) l.Add(g);
            return l.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.tr;
        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }
        public bool CompareTag(string tag) => go.CompareTag(tag);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);

        /// <summary>Called when the object's active-in-hierarchy state changes (and on AddComponent to an active object).</summary>
        internal virtual void OnActivation(bool active) { }
        /// <summary>Called on a fresh copy after Instantiate has copied the fields.</summary>
        internal virtual void AfterClone() { }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set { if (isEnabled == value) return; isEnabled = value; OnEnabledChanged(); }
        }
        public bool isActiveAndEnabled => isEnabled && go != null && go.activeH;
        internal virtual void OnEnabledChanged() { }
    }

    /// <summary>Copies GameObjects with their children and components for Object.Instantiate.</summary>
    static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, (Vector3, Quaternion)? pose)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject ?? (original as Component)?.go;
            if (srcRoot == null)
            {
                var copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            GameObject root = Build(srcRoot, map, pairs);
            root.name = srcRoot.name + "(Clone)";
            foreach (var (s, d) in pairs) CopyFields(s, d, map);
            foreach (var (s, d) in pairs) d.AfterClone();
            Transform rt = root.tr;
            if (pose.HasValue)
            {
                if (parent != null) rt.Attach(parent, false);
                rt.position = pose.Value.Item1;
                rt.rotation = pose.Value.Item2;
            }
            else if (parent != null)
            {
                if (worldSpace) { rt.position = srcRoot.tr.position; rt.rotation = srcRoot.tr.rotation; }
                rt.Attach(parent, worldSpace);
            }
            else { rt.position = srcRoot.tr.position; rt.rotation = srcRoot.tr.rotation; }
            root.RefreshActive();
            return (Object)map[original];
        }

        static GameObject Build(GameObject src, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(src.name, true) { tag = src.tag };
            g.selfActive = src.selfActive;
            map[src] = g;
            map[src.tr] = g.tr;
            g.tr.lp = src.tr.lp; g.tr.lr = src.tr.lr; g.tr.ls = src.tr.ls;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var d = g.AttachRaw(c.GetType());
                map[c] = d;
                pairs.Add((c, d));
                if (c is Behaviour b) ((Behaviour)d).isEnabled = b.isEnabled;
            }
            foreach (var ch in src.tr.children)
            {
                var cg = Build(ch.go, map, pairs);
                cg.tr.parentT = g.tr;
                g.tr.children.Add(cg.tr);
            }
            return g;
        }

        static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(MonoBehaviour), typeof(Behaviour), typeof(Component), typeof(Object), typeof(object) };

        /// <summary>
        /// Every instance field declared below the engine base classes is copied, private or not,
        /// with or without SerializeField; Unity copies only serialized fields, so in Unity's copy
        /// non-serialized fields keep the values their constructor or initializer gives.
        /// </summary>
        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(dst, Remap(f.GetValue(src), map));
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object) return map.TryGetValue(v, out var m) ? m : v;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            Type type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)v) list.Add(Remap(item, map));
                return list;
            }
            // Any other reference value, such as an instance of a plain class or a Dictionary,
            // ends up shared by the source and the copy; Unity gives the copy its own instance of
            // each serializable class field.
            return v;
        }
    }
}
