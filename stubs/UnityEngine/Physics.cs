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
        public Vector3 extents { get => e; set => e = value; }
        public Vector3 min { get => c - e; }
        public Vector3 max { get => c + e; }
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
        public override string ToString() => "Origin: " + o + ", Dir: " + d;
    }

    public struct RaycastHit
    {
        internal Collider col;
        public Collider collider => col;
        public Transform transform => col != null ? col.transform : null;
    }

    /// <summary>
    /// Raycasts do not trace geometry: they hit the collider the host has put under the pointer
    /// (Physics.pointerTarget), if it is live, enabled and its object active.
    /// </summary>
    public static class Physics
    {
        /// <summary>Host-facing: the collider under the pointer, which every raycast hits; null for none.</summary>
        public static Collider pointerTarget { get; set; }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            Collider c = pointerTarget;
            if (c == null || !c.enabled || !c.gameObject.activeInHierarchy) return false;
            hitInfo = new RaycastHit { col = c };
            return true;
        }
    }

    public class Camera : Behaviour
    {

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
        /// <summary>A ray from the camera along its view; the hit itself is decided by Physics.pointerTarget.</summary>
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position, transform.forward);
    }
}
