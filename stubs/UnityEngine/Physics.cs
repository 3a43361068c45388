// Part of the stand-in for the Unity engine: colliders, world boxes, rays and the pointer pick that the renderer would make, and Camera.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Bounds
    {
        Vector3 c, e;
        public Bounds(Vector3 center, Vector3 size) { c = center; e = size * 0.5f; }
        public Vector3 center { get => c; set => c = value; }
        public Vector3 size { get => e * 2f; set => e = value * 0.5f; }
        public Vector3 extents { get => e; set => e = value; }
        public Vector3 min { get => c - e; set => SetMinMax(value, max); }
        public Vector3 max { get => c + e; set => SetMinMax(min, value); }
        public void SetMinMax(Vector3 min, Vector3 max) { e = (max - min) * 0.5f; c = min + e; }
        public bool Contains(Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z; }
        public bool Intersects(Bounds o) { Vector3 a = min, b = max, oa = o.min, ob = o.max; return a.x <= ob.x && b.x >= oa.x && a.y <= ob.y && b.y >= oa.y && a.z <= ob.z && b.z >= oa.z; }
        public void Encapsulate(Vector3 p) => SetMinMax(Vector3.Min(min, p), Vector3.Max(max, p));
        public override string ToString() => "Center: " + c + ", Extents: " + e;
    }

    public class Collider : Component
    {
        bool on = true;
        public bool enabled { get => on; set => on = value; }
        public bool isTrigger;
        /// <summary>The collider's box in the object's local space.</summary>
        internal virtual Bounds LocalBox => new Bounds(Vector3.zero, Vector3.zero);
        /// <summary>World axis-aligned box around the transformed local box.</summary>
        public Bounds bounds
        {
            get
            {
                var wm = transform.WorldMatrix;
                var m = wm.m;
                Bounds lb = LocalBox;
                Vector3 c = lb.center, e = lb.extents;
                Vector3 wc = wm.Point(c);
                var we = new Vector3(
                    (float)(Math.Abs(m[0]) * e.x + Math.Abs(m[1]) * e.y + Math.Abs(m[2]) * e.z),
                    (float)(Math.Abs(m[4]) * e.x + Math.Abs(m[5]) * e.y + Math.Abs(m[6]) * e.z),
                    (float)(Math.Abs(m[8]) * e.x + Math.Abs(m[9]) * e.y + Math.Abs(m[10]) * e.z));
                return new Bounds(wc, we * 2f);
            }
        }
        public Vector3 ClosestPoint(Vector3 position) { Bounds b = bounds; return Vector3.Max(b.min, Vector3.Min(b.max, position)); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override Bounds LocalBox => new Bounds(center, size);
    }

    [Serializable]
    public struct Ray
    {
        Vector3 o, d;
        public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }
        public Vector3 origin { get => o; set => o = value; }
        public Vector3 direction { get => d; set => d = value.normalized; }
        public Vector3 GetPoint(float distance) => o + d * distance;
        public override string ToString() => "Origin: " + o + ", Dir: " + d;
    }

    public struct RaycastHit
    {
        internal Collider col;
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider => col;
        public Transform transform => col != null ? col.transform : null;
    }

    /// <summary>
    /// Raycasts do not trace geometry: they hit the collider the host has put under the pointer
    /// (Physics.pointerTarget), if it is live, enabled and its object active.
    /// </summary>
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        /// <summary>Host-facing: the collider under the pointer, which every raycast hits; null for none.</summary>
        public static Collider pointerTarget { get; set; }

        static bool Pick(Vector3 origin, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            Collider c = pointerTarget;
            if (c == null || !c.enabled || !c.gameObject.activeInHierarchy) return false;
            Vector3 p = c.bounds.center;
            hit = new RaycastHit { col = c, point = p, normal = Vector3.up, distance = Vector3.Distance(origin, p) };
            return true;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Pick(ray.origin, out hitInfo);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Pick(ray.origin, out hitInfo);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) => Pick(ray.origin, out hitInfo);
        public static bool Raycast(Ray ray) => Pick(ray.origin, out _);
        public static bool Raycast(Ray ray, float maxDistance) => Pick(ray.origin, out _);
        public static bool Raycast(Vector3 origin, Vector3 direction) => Pick(origin, out _);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Pick(origin, out hitInfo);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Pick(origin, out hitInfo);
        public static RaycastHit[] RaycastAll(Ray ray) => Pick(ray.origin, out var h) ? new[] { h } : new RaycastHit[0];
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f, depth, aspect = 9f / 16f;
        public bool orthographic;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;

        /// <summary>The enabled Camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (var g in PlayerLoop.objects)
                    if (!g.destroyed && g.activeH && g.CompareTag("MainCamera"))
                        foreach (var c in g.components) if (c is Camera cam && !cam.destroyed && cam.isEnabled) return cam;
                return null;
            }
        }
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        /// <summary>A ray from the camera along its view; the hit itself is decided by Physics.pointerTarget.</summary>
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position, transform.forward);
        public Vector3 WorldToScreenPoint(Vector3 position) => new Vector3(Screen.width / 2f, Screen.height / 2f, Vector3.Distance(transform.position, position));
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.forward * position.z;
    }
}
