// Part of the stand-in for the Unity engine: Transform (hierarchy, local and world pose).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only Self is defined, with Unity's value of 1. Unity also defines World as 0.
    /// </summary>
    public enum Space { Self = 1 }

    public class Transform : Component
    {
        internal Vector3 lp, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>Affine map (3x3 rotation-scale part and translation) in double precision.</summary>
        internal struct Affine
        {
            public double[] m; // 12 entries: rows of [r0 r1 r2 t]
            public static Affine TRS(Vector3 p, Quaternion q, Vector3 s)
            {
                double[] r = Quaternion.ToMatrix(q);
                return new Affine { m = new double[] { r[0] * s.x, r[1] * s.y, r[2] * s.z, p.x, r[3] * s.x, r[4] * s.y, r[5] * s.z, p.y, r[6] * s.x, r[7] * s.y, r[8] * s.z, p.z } };
            }
            public static Affine operator *(Affine A, Affine B)
            {
                double[] a = A.m, b = B.m, c = new double[12];
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 4; j++) c[i * 4 + j] = a[i * 4] * b[j] + a[i * 4 + 1] * b[4 + j] + a[i * 4 + 2] * b[8 + j];
                    c[i * 4 + 3] += a[i * 4 + 3];
                }
                return new Affine { m = c };
            }
            public Vector3 Point(Vector3 v, bool translate = true)
            {
                double t = translate ? 1 : 0;
                return new Vector3(Clean(m[0] * v.x + m[1] * v.y + m[2] * v.z + m[3] * t), Clean(m[4] * v.x + m[5] * v.y + m[6] * v.z + m[7] * t), Clean(m[8] * v.x + m[9] * v.y + m[10] * v.z + m[11] * t));
            }
            public Affine Inverse()
            {
                double[] a = m;
                double c00 = a[5] * a[10] - a[6] * a[9], c01 = a[2] * a[9] - a[1] * a[10], c02 = a[1] * a[6] - a[2] * a[5];
                double c10 = a[6] * a[8] - a[4] * a[10], c11 = a[0] * a[10] - a[2] * a[8], c12 = a[2] * a[4] - a[0] * a[6];
                double c20 = a[4] * a[9] - a[5] * a[8], c21 = a[1] * a[8] - a[0] * a[9], c22 = a[0] * a[5] - a[1] * a[4];
                double det = a[0] * c00 + a[1] * c10 + a[2] * c20;
                double k = Math.Abs(det) < 1e-30 ? 0 : 1 / det;
                double[] r = { c00 * k, c01 * k, c02 * k, 0, c10 * k, c11 * k, c12 * k, 0, c20 * k, c21 * k, c22 * k, 0 };
                for (int i = 0; i < 3; i++) r[i * 4 + 3] = -(r[i * 4] * a[3] + r[i * 4 + 1] * a[7] + r[i * 4 + 2] * a[11]);
                return new Affine { m = r };
            }
            /// <summary>
            /// Coordinates within 1e-6 of zero come out as exactly 0 from Point, which Unity does
            /// not do.
            /// </summary>
            static float Clean(double v) => Math.Abs(v) < 1e-6 ? 0f : (float)v;
        }

        Affine world;
        bool worldValid;

        /// <summary>Local-to-world map, kept until this transform or a parent changes.</summary>
        internal Affine WorldMatrix
        {
            get
            {
                if (!worldValid)
                {
                    var local = Affine.TRS(lp, lr, ls);
                    world = parentT == null ? local : parentT.WorldMatrix * local;
                    worldValid = true;
                }
                return world;
            }
        }
        /// <summary>Marks this transform and its children as moved (a moved transform's children are always marked already).</summary>
        internal void Moved()
        {
            if (!worldValid) return;
            worldValid = false;
            foreach (var c in children) c.Moved();
        }

        public Vector3 localPosition { get => lp; set { lp = value; Moved(); } }
        public Quaternion localRotation { get => lr; set { lr = Quaternion.Normalize(value); Moved(); } }
        public Vector3 localScale { get => ls; set { ls = value; Moved(); } }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set { lr = Quaternion.Euler(value); Moved(); } }

        public Vector3 position
        {
            get => parentT == null ? lp : parentT.WorldMatrix.Point(lp);
            set { lp = parentT == null ? value : parentT.WorldMatrix.Inverse().Point(value); Moved(); }
        }
        public Quaternion rotation
        {
            get => parentT == null ? lr : Quaternion.Normalize(parentT.rotation * lr);
            set { lr = parentT == null ? Quaternion.Normalize(value) : Quaternion.Normalize(Quaternion.Inverse(parentT.rotation) * value); Moved(); }
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);

        /// <summary>
        /// Unity's forward can also be set, which rotates the transform. Here it is read-only.
        /// </summary>
        public Vector3 forward { get => rotation * Vector3.forward; }

        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self) localRotation = lr * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }

        // ---- hierarchy ----
        public Transform parent { get => parentT; set => SetParent(value, true); }
        public void SetParent(Transform p) => SetParent(p, true);
        /// <summary>Moves under p (null: to the top); worldPositionStays keeps the world pose, else the local one.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (Attach(p, worldPositionStays)) go.RefreshActive();
        }
        internal bool Attach(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT)) return false;
            for (var t = p; t != null; t = t.parentT)
                if (ReferenceEquals(t, this)) { Debug.LogError("Cannot make a transform a child of itself or of its children."); return false; }
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            Moved();
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(ps.x != 0 ? ws.x / ps.x : 0, ps.y != 0 ? ws.y / ps.y : 0, ps.z != 0 ? ws.z / ps.z : 0);
            }
            return true;
        }
        public int childCount => children.Count;
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }
        public void SetSiblingIndex(int index)
        {
            // A root transform keeps its place here. In Unity, SetSiblingIndex also reorders root
            // objects within the scene.
            if (parentT == null) return;
            var list = parentT.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }
    }
}
